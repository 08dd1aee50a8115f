/*
 * Holds a red envelope's id and Url as B_Redindulgence reads them.
 */
namespace EvreTix.Model
{
    public class M_Redindulgence
    {
        public int id { get; set; }
        public string Url { get; set; }
    }
}
