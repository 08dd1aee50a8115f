namespace EvreTix.Model
{
    public class M_Shopsite
    {
        public int id { get; set; }
        /// <summary>The name shown in the lists.</summary>
        public string Sname { get; set; }
        /// <summary>The name put into the union link.</summary>
        public string name { get; set; }
    }
}
