namespace Web
{
    /// <summary>
    /// One row of the summary grid: a name and ten weekly figures, bound to the columns Week1 to
    /// Week10.
    /// </summary>
    public class Orders
    {
        public Orders(string name, int week1, int week2, int week3, int week4, int week5, int week6, int week7, int week8, int week9, int week10)
        {
            this.Name = name;
            this.Week1 = week1;
            this.Week2 = week2;
            this.Week3 = week3;
            this.Week4 = week4;
            this.Week5 = week5;
            this.Week6 = week6;
            this.Week7 = week7;
            this.Week8 = week8;
            this.Week9 = week9;
            this.Week10 = week10;
        }

        public string Name { get; set; }
        public int Week1 { get; set; }
        public int Week2 { get; set; }
        public int Week3 { get; set; }
        public int Week4 { get; set; }
        public int Week5 { get; set; }
        public int Week6 { get; set; }
        public int Week7 { get; set; }
        public int Week8 { get; set; }
        public int Week9 { get; set; }
        public int Week10 { get; set; }
    }
}
