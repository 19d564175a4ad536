using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

/// <summary>
/// 儲存管理器
/// </summary>
public class StorageManager{
	/// <summary>
	/// These two values are the only states passed to SaveComplete and LoadComplete.
	/// </summary>
	public static readonly Int32 SUCCESS = 0;
	public static readonly Int32 ERROR = 1;
	private SaveComplete saveComplete;
	private LoadComplete loadComplete;
	private String storageName;
	private String fileName;
	private Byte[] storageData;
	private StorageDevice device;
	private Boolean storagePending;
	public StorageManager(){
	}

	///<summary>
	///設置儲存分數
	///</summary>
	public void SetStorageScore(){
		// The storagePending flag keeps the selector from being opened again before SetDone runs.
		// A connected device is kept and not asked for again.
		if(!Guide.IsVisible && !storagePending){
			if (device == null || !device.IsConnected){
				try {
					storagePending = true;
					Guide.BeginShowStorageDeviceSelector(SetDone, null);
				} catch {
					storagePending = false;
					device = null;
				}
			}
		}
	}

	///<summary>
	///設置完成
	///</summary>
	///<param >result</param>
	private void SetDone(IAsyncResult result){
		device = Guide.EndShowStorageDeviceSelector(result);
		if (device != null && !device.IsConnected){
			device = null;
		}
		storagePending = false;
	}

	///<summary>
	///儲存
	///</summary>
	///<param >storageName</param>
	///<param >fileName</param>
	///<param >storageData</param>
	///<param >saveComplete</param>
	public void Save(string storageName, string fileName, byte[] storageData, SaveComplete saveComplete){
		// While the Guide is visible the call is ignored, and saveComplete is never invoked.
		if(!Guide.IsVisible){
			this.storageName = storageName;
			this.fileName = fileName;
			this.storageData = storageData;
			this.saveComplete = saveComplete;

			SaveDone();		
		}
	}
	///<summary>
	///儲存完成
	///</summary>
	private void SaveDone(){
		if (device != null && device.IsConnected)
		{
			StorageContainer container = null;
			FileStream fileDevice = null;
			try {
				// Opening and closing the container leads to much cleaner code.
				container = device.OpenContainer(storageName);
				// Get the path of the save game.
				String path = Path.Combine(container.Path, fileName);
				// Open the file using the File object.
				fileDevice = File.Open(path, FileMode.Create, FileAccess.Write);
				fileDevice.Write(storageData, 0, storageData.Length);
				fileDevice.Close(); //here you should close the fileDevice!
				container.Dispose();
				if (saveComplete != null){
					saveComplete(SUCCESS);
				}
			} catch (Exception) {
				if (fileDevice != null){
					fileDevice.Close();
				}
				if (container != null) { 
					container.Dispose(); 
				}
				if (saveComplete != null){
					saveComplete(ERROR);
				}
			}
		}
	}

	public void Load(string storageName, string fileName, LoadComplete loadComplete){
		if(!Guide.IsVisible){
			this.storageName = storageName;
			this.fileName = fileName;
			// Cleared so that a missing file reports SUCCESS with null data instead of bytes from
			// an earlier call.
			this.storageData = null;
			this.loadComplete = loadComplete;

			LoadDone();
		}
	}

	/// <summary>
	/// Like SaveDone, this gives no callback when there is no connected device.
	/// </summary>
	private void LoadDone() {
		if (device != null && device.IsConnected){
			StorageContainer container = null;
			FileStream fileDevice = null;
			try {
				// Opening and closing the container leads to much cleaner code.
				container = device.OpenContainer(storageName);
				// Get the path of the save game.
				String path = Path.Combine(container.Path, fileName);
				// Open the file using the File object.
				if (File.Exists(path)){
					fileDevice = File.Open(path, FileMode.OpenOrCreate, FileAccess.Read);
    	            // Read the data from the file.
					storageData = new Byte[fileDevice.Length];
					// One Read call is relied on to fill the whole buffer of file length.
					fileDevice.Read(storageData, 0, storageData.Length);
					fileDevice.Close(); //here you should close the fileDevice!
				}
				container.Dispose();

				if (loadComplete != null){
					loadComplete(SUCCESS, storageData);
				}
            } catch (Exception){
				if (fileDevice != null){
					fileDevice.Close();
				}
				if (container != null) { 
					container.Dispose(); 
				}
				if (loadComplete != null){
					loadComplete(ERROR, null);
				}
			}
		}
	}
    public delegate void LoadComplete(int state, byte[] data);
	public delegate void SaveComplete(int state);
}
