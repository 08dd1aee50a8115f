/*
 * Holds one ShopsiteClass row's Id and Name as B_ShopsiteClass loads it.
 */
namespace EvreTix.Model
{
    public class M_ShopsiteClass
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
