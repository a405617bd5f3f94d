/*
 * Builds SQL text for the peiSong shipping-rate table and base lookup tables, and runs it through
 * clsSqlConn. The getDtb methods join table name, filter and order column directly, so strWhere
 * must carry its own leading space and WHERE, or be empty.
 */
using System;
using System.Data;
using System.Globalization;
using MiteTo;

namespace mttShopBL
{
    public class Md_peiSong
    {
        public short ComName;
        public double Pmoney;
        public string provinceName;
    }

    public class BLpeiSong
    {
        public static DataTable getDtb(string strName, string strWhere, string strOrder)
        {
            return clsSqlConn.SQLReturn("SELECT * FROM " + strName + strWhere + " ORDER BY " + strOrder);
        }

        public static string Insert(Md_peiSong model, bool blnReturnSql)
        {
            // Quotes in provinceName are doubled, and Pmoney uses the invariant culture, so 12.5
            // is written "12.5" rather than "12,5".
            string sqlText = "INSERT INTO peiSong (ComName,provinceName,Pmoney) VALUES (" + model.ComName + ",'" + model.provinceName.Replace("'", "''") + "'," + model.Pmoney.ToString(CultureInfo.InvariantCulture) + ");";
            // With blnReturnSql true the statement is only returned, so it can be collected for
            // later execution.
            if (!blnReturnSql)
            {
                clsSqlConn.SQLNotReturn(sqlText);
            }
            return sqlText;
        }

        public static void Delete(string strWhere)
        {
            // An empty strWhere deletes every row in peiSong.
            clsSqlConn.SQLNotReturn("DELETE FROM peiSong" + strWhere);
        }
    }

    public class BLBaseTable
    {
        public static DataTable getDtb(string strName, string strWhere, string strOrder)
        {
            return clsSqlConn.SQLReturn("SELECT * FROM " + strName + strWhere + " ORDER BY " + strOrder);
        }
    }
}
