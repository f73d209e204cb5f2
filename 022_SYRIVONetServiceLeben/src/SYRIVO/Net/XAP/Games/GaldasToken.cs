using System;

namespace SYRIVO.Net.XAP.Games
{
    public class Game
    {
        public Game()
        {
            // The paired arrays (TeamNames, Titles, Enabled, Visible, Scores, Active) start with
            // two slots, so indexes 0 and 1 are valid on a new Game.
            TeamNames = new string[] { "", "" };
            Footnotes = new string[0];
            Selections = new Selection[0];
            // Limits starts with four slots, all null until set.
            Limits = new decimal?[4];
            Titles = new string[] { "", "" };
            Enabled = new bool[2];
            Visible = new bool[] { true, true };
            // Null scores mean no value yet, which is different from zero.
            Scores = new decimal?[2];
            Active = new bool[] { true, true };
            Markets = new Market[0];
            Extras = new Extra[0];
            IsSettled = false;
            Position = 0;
            Duration = 12;
        }
        public string GameId { get; set; }
        public string[] TeamNames { get; set; }
        public string[] Footnotes { get; set; }
        public Selection[] Selections { get; set; }
        public Market[] Markets { get; set; }
        public Extra[] Extras { get; set; }
        public decimal?[] Limits { get; set; }
        public string[] Titles { get; set; }
        public bool[] Enabled { get; set; }
        public bool[] Visible { get; set; }
        /// <summary>
        /// Locked is the only array the constructor leaves null; check it before indexing.
        /// </summary>
        public bool[] Locked { get; set; }
        public decimal?[] Scores { get; set; }
        public bool[] Active { get; set; }
        public bool IsSettled { get; set; }
        public int Position { get; set; }
        public int Duration { get; set; }
    }
    public class Selection
    {
        public Selection()
        {
            Rank = 0;
            // Odds starts as an empty jagged array, so loops over it run zero times.
            Odds = new decimal[0][];
            IsActive = true;
            Withdrawn = false;
            Tag = null;
        }
        public string Key { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int Rank { get; set; }
        public decimal[][] Odds { get; set; }
        public bool Withdrawn { get; set; }
        public int Kind { get; set; }
        public string Note { get; set; }
        public bool IsActive { get; set; }
        public string Tag { get; set; }
    }
    public class Market
    {
        public Market()
        {
            Order = 0;
            // Values starts with four null slots.
            Values = new double?[4];
        }
        public string Label { get; set; }
        public int Order { get; set; }
        public double?[] Values { get; set; }
    }
    public class Extra
    {
        public Extra()
        {
            Index = 0;
            Weight = 0;
        }
        public int Index { get; set; }
        public string Text { get; set; }
        public int Weight { get; set; }
        public double? Value { get; set; }
    }
}
