/*
 * Helpers for ASP.NET pages backed by SQLite. A page base class checks the signed-in user's
 * comma-separated rights, a cookie helper reads or creates the "CkeSession" cookie and writes
 * subkeys back to the response, a binder fills drop-down lists from BaseTable rows, and script
 * helpers write alert and redirect snippets. All database access goes through clsSqlConn's two
 * static methods, which share one configured connection string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;

namespace MiteTo
{
    public class conn : Page
    {
        public bool UserRight(string strPage)
        {
            DataTable dtb = clsSqlConn.SQLReturn("SELECT Rights FROM Admin WHERE AdminName=@name", new SqliteParameter("@name", User.Identity.Name));
            // Wrapping both sides in commas forces a whole-entry match: with Rights "a,bc" and
            // strPage "b", ",a,bc," is searched for ",b," and fails. A user with no Admin row gets
            // false.
            return dtb.Rows.Count > 0 && ("," + dtb.Rows[0]["Rights"] + ",").Contains("," + strPage + ",");
        }
    }

    public class clsCookie
    {
        public HttpCookie CkeSession
        {
            get
            {
                HttpCookie cke = HttpContext.Current.Request.Cookies["CkeSession"];
                // When the request lacks the cookie, a new empty one is returned, so callers never
                // see null; it reaches the client only once AddCkeSession adds it to the response.
                return cke == null ? new HttpCookie("CkeSession") : cke;
            }
        }

        public void AddCkeSession(string strName, string strValue)
        {
            HttpCookie cke = CkeSession;
            cke[strName] = strValue;
            // The cookie still holds the subkeys read from the request, so they are sent again
            // alongside the new value.
            HttpContext.Current.Response.Cookies.Add(cke);
        }
    }

    public class clsDropList
    {
        public static void DropBaseTable(DropDownList drop, string strBaseType)
        {
            drop.DataSource = mttShopBL.BLBaseTable.getDtb("BaseTable", " WHERE BaseType='" + strBaseType + "'", "Bid");
            drop.DataTextField = "BaseName";
            drop.DataValueField = "Bid";
            drop.DataBind();
        }
    }

    public class clsJavaScript
    {
        public static void Show(string strMsg)
        {
            // JavaScriptStringEncode escapes quotes and line breaks so the message stays inside
            // the single-quoted literal.
            HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(strMsg) + "');</script>");
        }

        public static void ShowAndRedirect(string strMsg, string strUrl)
        {
            HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(strMsg) + "');location.href='" + HttpUtility.JavaScriptStringEncode(strUrl) + "';</script>");
        }
    }

    public class clsSqlConn
    {
        /// <summary>
        /// Read once, when the class is first used; a missing "conn" entry fails at that point.
        /// </summary>
        static string strConn = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;

        public static void SQLNotReturn(string sqlText)
        {
            using (SqliteConnection sqlConn = new SqliteConnection(strConn))
            {
                sqlConn.Open();
                new SqliteCommand(sqlText, sqlConn).ExecuteNonQuery();
            }
        }

        public static DataTable SQLReturn(string sqlText, params SqliteParameter[] prms)
        {
            DataTable dtb = new DataTable();
            // The adapter opens and closes the connection itself during Fill.
            SqliteDataAdapter sda = new SqliteDataAdapter(sqlText, strConn);
            sda.SelectCommand.Parameters.AddRange(prms);
            sda.Fill(dtb);
            return dtb;
        }
    }
}
