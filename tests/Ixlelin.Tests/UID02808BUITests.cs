/*
 * These tests run the panel end to end through Browser. Browser opens a session on a PO, posts
 * events with a target view status, and exposes the resulting fields, messages, grid keys and
 * HTML. Each test gets its own seeded database and Browser. Each Post works on the fields left by
 * the one before it, as a browser form would, and tests call Open again to start over on a PO.
 * Messages read as caption, colon, text, and they show the user-facing form of the refusals
 * checked in UID02808BMTests.
 */
using System;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.Tests
{
    /// The panel as the start (PanelHandler) joins UID02808BUI, UID02808BV and UID02808BM, posted as a browser does.
    public class UID02808BUITests
    {
        private readonly string _Db = TestDatabase.Create();
        private readonly Browser _Page;

        public UID02808BUITests()
        {
            _Page = new Browser(_Db);
        }

        /// <summary>
        /// No shared context is held here, so reads go straight to the database file.
        /// </summary>
        private object Scalar(string cSQL)
        {
            return TestDatabase.Scalar(_Db, cSQL);
        }

        [Fact]
        public void Opening_the_tab_shows_the_first_line_and_the_lines_of_the_PO()
        {
            _Page.Open("LB-ADMIN", "PO2026001");

            Assert.Empty(_Page.Messages);
            Assert.Equal("PO20260010001", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Equal("Cotton shirt", _Page["Txt_VARIABLE_ITEM_NAME01"]);
            Assert.Equal("Acme Textiles Ltd", _Page["Txt_VARIABLE_VEN_NAME01"]);
            Assert.Equal("USD", _Page["Txt_VARIABLE_CCY_CODE"]);
            Assert.Equal(new[] { "PO20260010001", "PO20260010002", "PO20260010003" }, _Page.GridKeys);
            Assert.Contains("function RefreshData(code, mode, field)", _Page.Html);
            // For this session the security code is rendered as text, while for LB-VIEWER further
            // down it is absent.
            Assert.Contains("id=\"Txt_PORDTLM_USECURITY_CODE1\">HQ<", _Page.Html);
        }

        [Fact]
        public void First_previous_next_and_last_move_through_the_lines()
        {
            _Page.Open("LB-ADMIN", "PO2026001");
            // Post takes the event, with the retrieve code after the semicolon, and the view
            // status the page should land in.
            _Page.Post("RETRIEVE;NEXT", "VIEW");
            Assert.Equal("PO20260010002", _Page["Txt_PORDTLM_PO_DT"]);
            _Page.Post("RETRIEVE;LAST", "VIEW");
            Assert.Equal("PO20260010003", _Page["Txt_PORDTLM_PO_DT"]);
            _Page.Post("RETRIEVE;NEXT", "VIEW");
            // Moving past the last line shows the message and keeps the current line.
            Assert.Equal(new[] { "Line key: No further line" }, _Page.Messages);
            Assert.Equal("PO20260010003", _Page["Txt_PORDTLM_PO_DT"]);
            _Page.Post("RETRIEVE;PREV", "VIEW");
            Assert.Equal("PO20260010002", _Page["Txt_PORDTLM_PO_DT"]);
            _Page.Post("RETRIEVE;FIRST", "VIEW");
            _Page.Post("RETRIEVE;PREV", "VIEW");
            Assert.Equal(new[] { "Line key: No earlier line" }, _Page.Messages);
            Assert.Equal("PO20260010001", _Page["Txt_PORDTLM_PO_DT"]);
        }

        [Fact]
        public void A_line_picked_from_the_grid_shows_and_the_grid_pages()
        {
            _Page.Open("LB-ADMIN", "PO2026003");
            // PO2026003 fills a first page of 15 keys, so the pager reads 1 / 2 and page 2 holds
            // keys 16 to 18.
            Assert.Equal(15, _Page.GridKeys.Count);
            Assert.Contains("1 / 2", _Page.Html);

            _Page["Wxf_PAGE"] = "2";
            _Page.Post("RETRIEVE;ACTIVETAB", "VIEW");
            Assert.Equal(new[] { "PO20260030016", "PO20260030017", "PO20260030018" }, _Page.GridKeys);

            // PICKUP takes the row's key as Base64 name=value text in ZZEventOpts, the same string
            // each grid row passes to ZZPick, and marks that row current.
            _Page["ZZEventOpts"] = ZZGeneral.Base64Encoder("PO_DT=PO20260030017");
            _Page.Post("RETRIEVE;PICKUP", "VIEW");
            Assert.Equal("PO20260030017", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Contains("<tr class=\"current\" onclick=\"ZZPick('" + ZZGeneral.Base64Encoder("PO_DT=PO20260030017") + "')\"><td>PO20260030017", _Page.Html);
        }

        [Fact]
        public void Quick_lookup_by_one_column_and_by_any_column_finds_the_line_and_filters_the_grid()
        {
            _Page.Open("LB-ADMIN", "PO2026001");
            _Page["Txt_Quick_Field"] = "PORDTLM.ITEM_NO";
            _Page["Txt_Quick_Data"] = "btn";
            _Page.Post("RETRIEVE;LOOKUP", "VIEW");
            Assert.Equal("PO20260010003", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Equal(new[] { "PO20260010003" }, _Page.GridKeys);

            _Page.Open("LB-ADMIN", "PO2026001");
            // With the quick field removed, the lookup runs without a column. ACTIVETAB then shows
            // the found line, and the column parameter stays empty.
            _Page.Fields.Remove("Txt_Quick_Field");
            _Page["Txt_Quick_Data"] = "PO20260010002";
            _Page.Post("RETRIEVE;LOOKUP", "VIEW");
            _Page.Post("RETRIEVE;ACTIVETAB", "VIEW");
            Assert.Equal("PO20260010002", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Equal("", _Page["ZZP.UID02808B.column"]);

            // The setting is switched on through a separate connection. On the next Open,
            // ZZLOOKUP_ANY_COLUMN becomes the quick field, so the lookup searches every column and
            // filters the grid to the match.
            TestDatabase.Scalar(_Db, "UPDATE ZZSETTING SET SETTING_VALUE = 'YES' WHERE SETTING_NAME = 'ZZLOOKUP_ANY_COLUMN'");
            _Page.Open("LB-ADMIN", "PO2026001");
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", _Page["Txt_Quick_Field"]);
            _Page["Txt_Quick_Data"] = "jeans";
            _Page.Post("RETRIEVE;LOOKUP", "VIEW");
            Assert.Equal("PO20260010002", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Equal(new[] { "PO20260010002" }, _Page.GridKeys);
        }

        [Fact]
        public void New_fills_defaults_refreshes_units_and_saves_the_line()
        {
            _Page.Open("LB-ADMIN", "PO2026001");
            // The fields are blanked before DEFAULT in ADDNEW so that the quantity default of 1
            // can be seen coming back.
            _Page["Txt_PORDTLM_ITEM_NO"] = "";
            _Page["Txt_PORDTLM_PU_REQ_QTY"] = "";
            _Page["Txt_PORDTLM_UOM_XCHG"] = "";
            _Page.Post("DEFAULT", "ADDNEW");
            Assert.Equal("ADDNEW", _Page["ZZVIEW_STATUS_CODE"]);
            Assert.Equal("1", _Page["Txt_PORDTLM_PU_REQ_QTY"]);

            _Page["Txt_PORDTLM_ITEM_NO"] = "FABRIC-200";
            // A second DEFAULT after the item is typed fills both units from FABRIC-200.
            _Page.Post("DEFAULT", "ADDNEW");
            Assert.Equal("M", _Page["Txt_PORDTLM_UOM_CODE"]);
            Assert.Equal("M", _Page["Txt_PORDTLM_PU_UOM_CODE"]);

            _Page["Txt_PORDTLM_PU_REQ_QTY"] = "30";
            _Page["Txt_PORDTLM_PU_UNIT_PRICE"] = "4.5";
            _Page["Txt_PORDTLM_PO_REQ_DATE"] = "2027-02-10";
            // Saving returns to VIEW with the next serial key 0004, shows the item name, and adds
            // the new key to the grid.
            _Page.Post("ADDNEW", "VIEW");
            Assert.Empty(_Page.Messages);
            Assert.Equal("PO20260010004", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Equal("VIEW", _Page["ZZVIEW_STATUS_CODE"]);
            Assert.Equal("Denim fabric", _Page["Txt_VARIABLE_ITEM_NAME01"]);
            Assert.Contains("PO20260010004", _Page.GridKeys);
        }

        [Fact]
        public void Saving_an_incomplete_new_line_shows_the_messages_and_keeps_what_was_typed()
        {
            _Page.Open("LB-ADMIN", "PO2026001");
            _Page.Post("DEFAULT", "ADDNEW");
            _Page["Txt_PORDTLM_ITEM_NO"] = "";
            _Page["Txt_PORDTLM_PU_UNIT_PRICE"] = "9";
            _Page["Txt_PORDTLM_TRANS_UDFX3"] = "PINK";
            _Page.Post("ADDNEW", "VIEW");

            // Messages follow the order of the checks, so the missing item comes before the
            // unknown colour. The page stays in ADDNEW with the typed values kept, and nothing is
            // saved.
            Assert.Equal(new[] { "Item: is required", "Colour: not found (PINK)" }, _Page.Messages);
            Assert.Equal("ADDNEW", _Page["ZZVIEW_STATUS_CODE"]);
            Assert.Equal("9", _Page["Txt_PORDTLM_PU_UNIT_PRICE"]);
            Assert.Equal("PINK", _Page["Txt_PORDTLM_TRANS_UDFX3"]);
            Assert.Equal(3L, Scalar("SELECT COUNT(*) FROM PORDTLM WHERE PO_NO = 'PO2026001'"));
        }

        [Fact]
        public void Edit_saves_changes_and_a_quantity_below_received_changes_nothing()
        {
            _Page.Open("LB-ADMIN", "PO2026001");
            _Page.Post("RETRIEVE;NEXT", "VIEW");
            // An empty retrieve code with UPDATE as the target switches the current line into edit
            // mode.
            _Page.Post("RETRIEVE;", "UPDATE");
            Assert.Equal("UPDATE", _Page["ZZVIEW_STATUS_CODE"]);
            _Page["Txt_PORDTLM_PU_REQ_QTY"] = "300";
            _Page.Post("UPDATE", "VIEW");
            Assert.Empty(_Page.Messages);
            Assert.Equal(300m, Convert.ToDecimal(Scalar("SELECT PU_REQ_QTY FROM PORDTLM WHERE PO_DT = 'PO20260010002'")));

            _Page.Post("RETRIEVE;", "UPDATE");
            _Page["Txt_PORDTLM_PU_REQ_QTY"] = "10";
            _Page.Post("UPDATE", "VIEW");
            Assert.Equal(new[] { "Order qty: is below the quantity already received (FABRIC-200)" }, _Page.Messages);
            Assert.Equal("UPDATE", _Page["ZZVIEW_STATUS_CODE"]);
            Assert.Equal(300m, Convert.ToDecimal(Scalar("SELECT PU_REQ_QTY FROM PORDTLM WHERE PO_DT = 'PO20260010002'")));

            // CANCEL leaves edit mode and clears the messages.
            _Page.Post("RETRIEVE;CANCEL", "VIEW");
            Assert.Equal("VIEW", _Page["ZZVIEW_STATUS_CODE"]);
            Assert.Empty(_Page.Messages);
        }

        [Fact]
        public void Delete_shows_the_next_line_and_is_refused_on_a_closed_PO()
        {
            _Page.Open("LB-ADMIN", "PO2026001");
            _Page.Post("RETRIEVE;NEXT", "VIEW");
            _Page.Post("DELETE", "VIEW");
            Assert.Empty(_Page.Messages);
            Assert.Equal("PO20260010003", _Page["Txt_PORDTLM_PO_DT"]);
            Assert.Equal(new[] { "PO20260010001", "PO20260010003" }, _Page.GridKeys);

            _Page.Open("LB-ADMIN", "PO2026002");
            // On the closed PO2026002, the status refusal shows with CLOSED, and both lines stay
            // in the grid.
            _Page.Post("DELETE", "VIEW");
            Assert.Equal(new[] { "PO status: The PO status does not allow this (CLOSED)" }, _Page.Messages);
            Assert.Equal(2, _Page.GridKeys.Count);
        }

        [Fact]
        public void A_user_without_a_right_is_refused_and_an_unknown_session_has_no_access()
        {
            _Page.Open("LB-VIEWER", "PO2026001");
            Assert.Equal("PO20260010001", _Page["Txt_PORDTLM_PO_DT"]);
            // LB-VIEWER sees lines but not the security code field, and each change is refused
            // with its own message.
            Assert.DoesNotContain("Txt_PORDTLM_USECURITY_CODE1", _Page.Html);
            _Page.Post("RETRIEVE;", "UPDATE");
            _Page.Post("UPDATE", "VIEW");
            Assert.Equal(new[] { "PO detail: You have no right to change lines" }, _Page.Messages);
            _Page.Post("DELETE", "VIEW");
            Assert.Equal(new[] { "PO detail: You have no right to delete lines" }, _Page.Messages);
            _Page.Post("ADDNEW", "VIEW");
            Assert.Equal(new[] { "PO detail: You have no right to add lines" }, _Page.Messages);

            // LB-NOBODY is refused the panel, and no line is loaded.
            _Page.Open("LB-NOBODY", "PO2026001");
            Assert.Equal(new[] { "PO detail: You have no right to see this panel" }, _Page.Messages);
            Assert.Equal("", _Page["Txt_PORDTLM_PO_DT"]);
        }
    }
}
