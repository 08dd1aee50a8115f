/*
 * Carries one promotion's values for B_Promotion.GetInsert, one property per inserted column.
 */
namespace EvreTix.Model
{
    public class M_Promotion
    {
        public int userId { get; set; }
        public string PromoUrl { get; set; }
        public string LinkUrl { get; set; }
        public string type { get; set; }
    }
}
