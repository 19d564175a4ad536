using System;
using Microsoft.Xna.Framework;

/// <summary>
/// マップチップ: the board as the fighter meets it. Chip [j, i] of GameState.MAPCHIP lies at
/// X = i * CHIP_SIZE, Y = j * CHIP_SIZE, under the floor tile GameState.heimenn[j][i].
/// </summary>
public class Mapchip
{
    public Mapchip(Game game)
    {
    }

    // The chip column of a world X, or the chip row of a world Y.
    public int GetChip(float position)
    {
        return (int)Math.Round(position / GameState.CHIP_SIZE);
    }

    public bool IsFloor(int i, int j)
    {
        return i >= 0 && i < GameState.MAPCHIPX && j >= 0 && j < GameState.MAPCHIPY && GameState.MAPCHIP[j, i] != 0;
    }

    // Paints the chip and its tile with a colour value (2 to 5), so Countsquare and the tile's Draw see it.
    public void Paint(int i, int j, int value)
    {
        GameState.MAPCHIP[j, i] = value;
        GameState.heimenn[j][i].SetOnFlag(value);
    }
}
