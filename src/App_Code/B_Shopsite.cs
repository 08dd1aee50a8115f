/*
 * Reads shop sites into M_Shopsite lists. Each public lookup passes a WHERE fragment and its
 * values to one shared Select, so every result is ordered by id.
 */
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Shopsite
    {
        private List<M_Shopsite> Select(string where, params object[] values)
        {
            List<M_Shopsite> list = new List<M_Shopsite>();
            foreach (DataRow dr in SqlHelper.ExecuteTable("SELECT id, Sname, name FROM Shopsite" + where + " ORDER BY id", values).Rows)
            {
                M_Shopsite shop = new M_Shopsite();
                shop.id = DataConverter.CLng(dr["id"]);
                shop.Sname = dr["Sname"].ToString();
                shop.name = dr["name"].ToString();
                list.Add(shop);
            }
            return list;
        }

        public List<M_Shopsite> GetSelectAll()
        {
            return Select("");
        }

        /// <summary>The shop with this id, or null when there is none.</summary>
        public M_Shopsite GetSelectById(int id)
        {
            List<M_Shopsite> list = Select(" WHERE id = @p0", id);
            return list.Count > 0 ? list[0] : null;
        }

        public List<M_Shopsite> GetSelByCid(int cid)
        {
            // This filters on the cid column, which is not copied into the returned models.
            return Select(" WHERE cid = @p0", cid);
        }
    }
}
