/*
 * Writes one promotion row from an M_Promotion; GetInsert returns true when the insert changed a
 * row.
 */
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Promotion
    {
        public bool GetInsert(M_Promotion pro)
        {
            return SqlHelper.ExecuteNonQuery("INSERT INTO Promotion (userId, PromoUrl, LinkUrl, type) VALUES (@p0, @p1, @p2, @p3)", pro.userId, pro.PromoUrl, pro.LinkUrl, pro.type) > 0;
        }
    }
}
