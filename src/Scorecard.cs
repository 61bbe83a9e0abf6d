namespace AssemblyCSharp
{
    /// <summary>
    /// Enemies in the level and enemies killed, shared by the whole game.
    /// </summary>
    public class Scorecard
    {
        private static Scorecard instance;

        public int EnemiesKilled;
        public int TotalEnemies;

        public static Scorecard GetInstance()
        {
            if (instance == null)
            {
                instance = new Scorecard();
            }
            return instance;
        }
    }
}
