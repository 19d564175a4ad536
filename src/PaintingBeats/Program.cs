namespace PaintingBeats
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (Gamemain game = new Gamemain())
            {
                game.Run();
            }
        }
    }
}
