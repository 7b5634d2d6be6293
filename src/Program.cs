namespace LCDdungeon2
{
    public static class Program
    {
        // The game as it runs: Game1 with the pad stand-in among its components.
        public static Game1 Create()
        {
            Game1 game = new Game1();
            game.Components.Add(new VirtualGamePad(game));
            return game;
        }

        static void Main()
        {
            using (Game1 game = Create())
                game.Run();
        }
    }
}
