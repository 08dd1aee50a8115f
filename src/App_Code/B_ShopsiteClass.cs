/*
 * Loads every shop site class, ordered by Id, into a new M_ShopsiteClass list; an empty table
 * gives an empty list.
 */
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_ShopsiteClass
    {
        public List<M_ShopsiteClass> GetSelectAll()
        {
            List<M_ShopsiteClass> list = new List<M_ShopsiteClass>();
            foreach (DataRow dr in SqlHelper.ExecuteTable("SELECT Id, Name FROM ShopsiteClass ORDER BY Id").Rows)
            {
                M_ShopsiteClass shopClass = new M_ShopsiteClass();
                // A null or non-numeric Id becomes 0 through DataConverter.
                shopClass.Id = DataConverter.CLng(dr["Id"]);
                shopClass.Name = dr["Name"].ToString();
                list.Add(shopClass);
            }
            return list;
        }
    }
}
