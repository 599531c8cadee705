namespace UI.MyApplication
{
    /// <summary>
    /// Holds the database server and name that the window sets and the data provider reads.
    /// </summary>
    public class Singleton
    {
        private static readonly Singleton _instance = new Singleton();

        public string DatabaseName { get; set; }
        public string DatabaseServerName { get; set; }

        public static Singleton Instance()
        {
            return _instance;
        }
    }
}
