/*
 * Lets an admin view and edit one price per named entry for the company chosen in DropComName. On
 * first load, after the rights check, the dropdown is filled and the option saved in the cookie
 * session is selected. showList then builds an HTML table of MoneyValue text inputs, four pairs to
 * a row, and a comma-joined name list in LitShengName. Saving pairs the posted values with that
 * list by position, deletes the company's existing rows and runs the batched inserts.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MiteTo;

public partial class admin_logistics_update : conn
{
    /// <summary>
    /// Holds the session value "logistics_update_ComName", which carries the chosen company across
    /// the redirect in DropComName_SelectedIndexChanged.
    /// </summary>
    clsCookie cookie = new clsCookie();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response, so a user without this right never reaches
        // the code below.
        if (!this.UserRight("logistics/uplogistics.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
            clsDropList.DropBaseTable(DropComName, "08");
            // Selects the option whose Value equals the stored value. If none matches, all options
            // are cleared and SelectedValue falls back to the first item.
            for (int i = 0; i < DropComName.Items.Count; i++)
            {
                if (cookie.CkeSession["logistics_update_ComName"] == DropComName.Items[i].Value)
                {
                    DropComName.Items[i].Selected = true;
                }
                else
                {
                    DropComName.Items[i].Selected = false;
                }
            }
            showList(DropComName.SelectedValue);
        }
    }

    protected void showList(string strDropValue)
    {
        int comId;
        // A non-numeric value leaves both literals and hidMoney untouched.
        if (!int.TryParse(strDropValue, out comId)) return;
        DataTable dtb = mttShopBL.BLpeiSong.getDtb("GetpeiSongTn", " WHERE ComName=" + comId, "ComName,provinceName,Pmoney");
        if (dtb == null) return;
        DataTable dtbSheng = mttShopBL.BLBaseTable.getDtb("GetShengTn", " WHERE BaseType='10'", "BaseName,Bid");

        // When saved prices exist, the inputs are prefilled and hidMoney is "1". Otherwise every
        // input is blank and hidMoney is "0".
        if (dtb.Rows.Count > 0)
        {
            int s = 0;
            LitMoneyList.Text = "";
            LitShengName.Text = "";
            for (int i = 0; i < dtbSheng.Rows.Count; i++)
            {
                // s counts the pairs in the current row from 0 to 3. A row opens at 0 and closes
                // after the fourth pair; the reset to -1 becomes 0 after s++. For example, 10
                // names give rows of 4, 4 and 2 pairs.
                if (s == 0)
                {
                    LitMoneyList.Text += "<tr onmouseover=\"setbg2(this)\" onmouseout=\"setbg1(this)\">\n";
                }

                LitMoneyList.Text += "<td class=\"BotDas\" width=\"10%\">" + dtbSheng.Rows[i]["BaseName"].ToString() + "</td>\n";
                // Finds the dtb row whose provinceName equals this name, with quotes doubled for
                // the Select filter. If there is no match, [0] throws and the catch writes an
                // empty input instead.
                try
                {
                    LitMoneyList.Text += "<td class=\"BotDas\"><input type=\"text\" name=\"MoneyValue\" style=\"width:60px\" onkeyup=\"onlyNumAndD(this)\" " +
                        "value=\"" + Convert.ToString(dtb.Select("provinceName='" + dtbSheng.Rows[i]["BaseName"].ToString().Replace("'", "''") + "'")[0]["Pmoney"], CultureInfo.InvariantCulture) + "\" /></td>\n";
                }
                catch
                {
                    LitMoneyList.Text += "<td class=\"BotDas\"><input type=\"text\" name=\"MoneyValue\" style=\"width:60px\" onkeyup=\"onlyNumAndD(this)\" /></td>\n";
                }

                if (s == 3)
                {
                    LitMoneyList.Text += "</tr>";
                    s = -1;
                }
                s++;
                // The name order here matches the input order, which BtnArchive_Click relies on to
                // pair values with names.
                LitShengName.Text += dtbSheng.Rows[i]["BaseName"].ToString();
                if (i < dtbSheng.Rows.Count - 1)
                {
                    LitShengName.Text += ",";
                }
            }
            // Closes the last row when the number of names is not a multiple of four.
            if (LitMoneyList.Text.Substring(LitMoneyList.Text.Length - 5, 5) != "</tr>")
            {
                LitMoneyList.Text += "</tr>";
            }
            hidMoney.Value = "1";
        }
        else
        {
            int s = 0;
            LitMoneyList.Text = "";
            LitShengName.Text = "";
            for (int i = 0; i < dtbSheng.Rows.Count; i++)
            {
                if (s == 0)
                {
                    LitMoneyList.Text += "<tr onmouseover=\"setbg2(this)\" onmouseout=\"setbg1(this)\">\n";
                }

                LitMoneyList.Text += "<td class=\"BotDas\" width=\"10%\">" + dtbSheng.Rows[i]["BaseName"].ToString() + "</td>\n";
                LitMoneyList.Text += "<td class=\"BotDas\"><input type=\"text\" name=\"MoneyValue\" style=\"width:60px\" onkeyup=\"onlyNumAndD(this)\" /></td>\n";

                if (s == 3)
                {
                    LitMoneyList.Text += "</tr>";
                    s = -1;
                }
                s++;
                LitShengName.Text += dtbSheng.Rows[i]["BaseName"].ToString();
                if (i < dtbSheng.Rows.Count - 1)
                {
                    LitShengName.Text += ",";
                }
            }
            if (LitMoneyList.Text.Substring(LitMoneyList.Text.Length - 5, 5) != "</tr>")
            {
                LitMoneyList.Text += "</tr>";
            }
            hidMoney.Value = "0";
        }
    }

    protected void BtnArchive_Click(object sender, EventArgs e)
    {
        // Same-named inputs are posted in page order and joined with commas, so arr[i] lines up
        // with arrShengName[i].
        string strMoney = Request.Form["MoneyValue"];
        string[] arr = strMoney.Split(',');
        string[] arrShengName = LitShengName.Text.Split(',');

        string sqlText = "";
        for (int i = 0; i < arr.Length; i++)
        {
            // A blank value stops the save before anything is deleted and names the entry that has
            // no price.
            if (arr[i].Trim() == "")
            {
                clsJavaScript.Show("快递到 " + arrShengName[i] + " 的价格尚没有输入");
                return;
            }
            mttShopBL.Md_peiSong model = new mttShopBL.Md_peiSong();
            model.ComName = Convert.ToInt16(DropComName.SelectedValue);
            model.Pmoney = Convert.ToDouble(arr[i], CultureInfo.InvariantCulture);
            model.provinceName = arrShengName[i];

            // Each insert's returned text is added to one batch, separated by newlines.
            sqlText += mttShopBL.BLpeiSong.Insert(model, true);
            if (i < arrShengName.Length - 1)
            {
                sqlText += "\n";
            }
        }
        if (sqlText != "")
        {
            // Deleting first and then running the batch replaces the company's entire set of
            // prices.
            string sqlstr = " WHERE ComName=" + Convert.ToInt16(DropComName.SelectedValue);
            mttShopBL.BLpeiSong.Delete(sqlstr);
            clsSqlConn.SQLNotReturn(sqlText);
        }

        clsJavaScript.ShowAndRedirect("操作成功！", "upLogistics.aspx");
    }

    protected void BtnLeave_Click(object sender, EventArgs e)
    {

    }
    protected void DropComName_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The choice is stored before the redirect so that Page_Load selects it again.
        cookie.AddCkeSession("logistics_update_ComName", DropComName.SelectedValue);
        Response.Redirect("upLogistics.aspx");
    }
}
