/*
 * Tests drive UID02808BM directly against a freshly seeded database. Every logic object comes from
 * Logic(), which binds it to one shared writable StreamContext. Each test calls AddNew, Verify,
 * Update, Delete, Retrieves, Default or Search, then checks the returned line, its Exceptions list
 * or a thrown LogisticException. Stored rows are read through Scalar, which commits the shared
 * context and then queries on a separate connection. The seed holds three lines on PO2026001 and
 * two on the CLOSED PO2026002, and the expected keys follow from that.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    /// The business logic UID02808BM on a fresh database made from the shipped SQL.
    public class UID02808BMTests : IDisposable
    {
        /// <summary>
        /// This is a field initialiser, so the new instance xUnit makes for each test gets a new
        /// database file.
        /// </summary>
        private readonly string _Db = TestDatabase.Create();
        /// <summary>
        /// The first Logic() call creates this context, and every later call in the same test
        /// shares it, so later logic objects see earlier uncommitted writes.
        /// </summary>
        private StreamContext _Trans;

        public void Dispose()
        {
            _Trans?.Close();
        }

        /// <summary>
        /// ADMIN is the user the success cases run as, while VIEWER and NOBODY are passed in to
        /// test refusals.
        /// </summary>
        private UID02808BM Logic(string cLOGON_ID = "ADMIN")
        {
            if (_Trans == null)
            {
                _Trans = new StreamContext(_Db);
                _Trans.Writeable = true;
            }
            UID02808BM objLogic = new UID02808BM();
            objLogic.Trans = _Trans;
            objLogic.ZZLOGON_ID = cLOGON_ID;
            objLogic.Initialize();
            return objLogic;
        }

        private static UID02808BE NewLine(string cPO_NO)
        {
            UID02808BE objLine = new UID02808BE();
            objLine.PO_NO = cPO_NO;
            objLine.ITEM_NO = "SHIRT-100";
            objLine.UOM_CODE = "PCS";
            objLine.PU_UOM_CODE = "DOZ";
            objLine.UOM_XCHG = 12;
            objLine.PU_REQ_QTY = 5;
            objLine.PU_UNIT_PRICE = 2.5m;
            objLine.PO_REQ_DATE = new DateTime(2027, 2, 1);
            objLine.TRANS_UDFX3 = "RED";
            objLine.TRANS_UDFX4 = "XL";
            return objLine;
        }

        /// <summary>
        /// LOOKUP inputs go into Data only when a column is given, so navigation codes called with
        /// an empty column carry neither key.
        /// </summary>
        private UID02808BE Retrieve(UID02808BM objLogic, string cCode, UID02808BE objLine, string cColumn = "", string cValue = "")
        {
            XEventArgs objArgs = new XEventArgs();
            objArgs.UDEF_CODE = cCode;
            if (cColumn != "")
            {
                objArgs.Data["LOOKUP_DATA"] = cValue;
                objArgs.Data["LOOKUP_COLUMN_NAME"] = cColumn;
            }
            return objLogic.Retrieves(objArgs, objLine);
        }

        private static UID02808BE Line(string cPO_NO, string cPO_DT = "")
        {
            UID02808BE objLine = new UID02808BE();
            objLine.PO_NO = cPO_NO;
            objLine.PO_DT = cPO_DT;
            return objLine;
        }

        /// <summary>
        /// Committing first means writes made through the shared context are stored before the
        /// separate connection reads them. This needs a prior Logic() call, because _Trans stays
        /// null until then.
        /// </summary>
        private object Scalar(string cSQL)
        {
            _Trans.Commit();
            return TestDatabase.Scalar(_Db, cSQL);
        }

        [Fact]
        public void AddNew_saves_lines_with_next_serial_key_and_computed_quantities()
        {
            UID02808BM objLogic = Logic();
            UID02808BE objLine = objLogic.AddNew(NewLine("PO2026001"));
            objLogic.Trans.Commit();

            Assert.Empty(objLine.Exceptions);
            // The key is PO_NO followed by a four-digit serial. Three seeded lines make the next
            // serial 4, so PO2026001 plus 0004 gives PO20260010004.
            Assert.Equal("PO20260010004", objLine.PO_DT);
            Assert.Equal(4, objLine.SERIAL_NO);
            // Worked through: 5 purchase units at exchange 12 give PO_REQ_QTY 5 × 12 = 60, and the
            // price 2.5 × 12 gives PO_UNIT_PRICE 30.
            Assert.Equal(60m, objLine.PO_REQ_QTY);
            Assert.Equal(30m, objLine.PO_UNIT_PRICE);
            Assert.Equal("USD", objLine.CCY_CODE);
            Assert.Equal("OPEN", objLine.ODTP_STATUS);
            Assert.Equal("V001", objLine.VEN_CODE);
            Assert.Equal("Acme Textiles Ltd", objLine.VEN_NAME01);
            Assert.Equal("Cotton shirt", objLine.ITEM_NAME01);
            Assert.Equal("ADMIN", objLine.UZADD_USER);
            Assert.Equal("HQ", objLine.USECURITY_CODE1);
            // The stored balance starts equal to the computed order quantity of 60.
            Assert.Equal(60m, Convert.ToDecimal(Scalar("SELECT PO_BAL_QTY FROM PORDTLM WHERE PO_DT = 'PO20260010004'")));
            Assert.Equal("ADMIN", Scalar("SELECT ZADD_USER FROM PORDTLM WHERE PO_DT = 'PO20260010004'"));

            // With purchase and base unit both PCS, the exchange is expected to become 1 despite
            // the 12 the line carries. The quantity therefore stays 5, and the serial moves on to
            // 5.
            UID02808BE objSame = NewLine("PO2026001");
            objSame.PU_UOM_CODE = "PCS";
            objSame = Logic().AddNew(objSame);
            Assert.Equal("PO20260010005", objSame.PO_DT);
            Assert.Equal(5, objSame.SERIAL_NO);
            Assert.Equal(1m, objSame.UOM_XCHG);
            Assert.Equal(5m, objSame.PO_REQ_QTY);
        }

        [Fact]
        public void Verify_reports_missing_and_unknown_values()
        {
            UID02808BE objLine = new UID02808BE();
            objLine.PO_NO = "PO-NONE";
            objLine.VEN_CODE = "V-NONE";
            objLine.UOM_CODE = "U-NONE";
            objLine.PU_UOM_CODE = "P-NONE";
            objLine.TRANS_UDFX3 = "PINK";
            objLine.TRANS_UDFX4 = "XXXL";
            objLine = Logic().Verify(objLine);

            // The Name:Logistic pairs are compared as an ordered list, so all missing-value checks
            // must come before the not-found checks.
            List<string> objFound = objLine.Exceptions.ConvertAll(ex => ex.Name + ":" + ex.Logistic);
            Assert.Equal(new[] { "ITEM_NO:DataMiss", "PU_REQ_QTY:DataMiss", "PU_UNIT_PRICE:DataMiss", "PO_REQ_DATE:DataMiss",
                "PO_NO:DataNotFd", "VEN_CODE:DataNotFd", "UOM_CODE:DataNotFd", "PU_UOM_CODE:DataNotFd",
                "TRANS_UDFX3:DataNotFd", "TRANS_UDFX4:DataNotFd" }, objFound);

            // With a known PO, an unknown item and the ADDNEW activity, ITEM_NO is expected to be
            // reported as not found.
            UID02808BE objItem = NewLine("PO2026001");
            objItem.ITEM_NO = "NO-SUCH-ITEM";
            objItem.ATVT_CODE = "ADDNEW";
            Assert.Contains(Logic().Verify(objItem).Exceptions, ex => ex.Name == "ITEM_NO" && ex.Logistic == "DataNotFd");
        }

        [Fact]
        public void A_header_status_that_refuses_the_activity_throws_its_caption()
        {
            // On a CLOSED header the refusal is thrown rather than added to Exceptions, and Refx
            // carries the status that refused it.
            LogisticException exAdd = Assert.Throws<LogisticException>(() => Logic().AddNew(NewLine("PO2026002")));
            Assert.Equal("ODTP_STATUS", exAdd.Name);
            Assert.Equal("lbl_StatusRefused", exAdd.Logistic);
            Assert.Equal("CLOSED", exAdd.Refx);

            LogisticException exDelete = Assert.Throws<LogisticException>(() => Logic().Delete(Line("PO2026002", "PO20260020001")));
            Assert.Equal("lbl_StatusRefused", exDelete.Logistic);
            // Both seeded lines of PO2026002 are still there after the refused delete.
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM PORDTLM WHERE PO_NO = 'PO2026002'"));

            // The same Verify with ADDNEW on the open PO throws nothing.
            UID02808BE objOpen = NewLine("PO2026001");
            objOpen.ATVT_CODE = "ADDNEW";
            Assert.Null(Record.Exception(() => Logic().Verify(objOpen)));
        }

        [Fact]
        public void Update_changes_the_line_and_refuses_less_than_received()
        {
            UID02808BM objLogic = Logic();
            // FIRST gives PO20260010001, which is edited and then saved through the same logic
            // object.
            UID02808BE objLine = Retrieve(objLogic, "FIRST", Line("PO2026001"));
            objLine.PU_REQ_QTY = 120;
            objLine.PU_UNIT_PRICE = 13;
            objLine.PO_DT_RMKS = "Changed";
            objLine = objLogic.Update(objLine);
            objLogic.Trans.Commit();

            Assert.Empty(objLine.Exceptions);
            Assert.Equal(120m, objLine.PO_REQ_QTY);
            Assert.Equal("ADMIN", objLine.UZCHG_USER);
            Assert.Equal("Changed", Scalar("SELECT PO_DT_RMKS FROM PORDTLM WHERE PO_DT = 'PO20260010001'"));
            // The saved balance follows the new order quantity.
            Assert.Equal(120m, Convert.ToDecimal(Scalar("SELECT PO_BAL_QTY FROM PORDTLM WHERE PO_DT = 'PO20260010001'")));

            // An empty code fetches the line by the key given. Cutting this received line to 10
            // throws INVALID instead of being reported in Exceptions.
            UID02808BE objReceived = Retrieve(Logic(), "", Line("PO2026001", "PO20260010002"));
            objReceived.PU_REQ_QTY = 10;
            LogisticException ex = Assert.Throws<LogisticException>(() => Logic().Update(objReceived));
            Assert.Equal("INVALID", ex.Logistic);

            // A key that does not exist comes back as a PO_DT not-found exception rather than a
            // throw.
            UID02808BE objGone = NewLine("PO2026001");
            objGone.PO_DT = "PO20260019999";
            Assert.Contains(Logic().Update(objGone).Exceptions, e => e.Name == "PO_DT" && e.Logistic == "DataNotFd");
        }

        [Fact]
        public void Delete_removes_the_line_or_reports_it_missing()
        {
            UID02808BM objLogic = Logic();
            Assert.Empty(objLogic.Delete(Line("PO2026001", "PO20260010002")).Exceptions);
            objLogic.Trans.Commit();
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM PORDTLM WHERE PO_DT = 'PO20260010002'"));

            // Deleting the same key again reports DataNotFd, and an empty PO_DT reports DataMiss.
            Assert.Contains(Logic().Delete(Line("PO2026001", "PO20260010002")).Exceptions, e => e.Logistic == "DataNotFd");
            Assert.Contains(Logic().Delete(Line("PO2026001", "")).Exceptions, e => e.Logistic == "DataMiss");
        }

        [Fact]
        public void Retrieves_moves_through_the_lines_of_one_PO()
        {
            // A retrieved line is marked Verified, with its item, vendor and currency values
            // filled in.
            UID02808BE objFirst = Retrieve(Logic(), "FIRST", Line("PO2026001"));
            Assert.Equal("PO20260010001", objFirst.PO_DT);
            Assert.Equal("Verified", objFirst.DATA_STATUS_CODE);
            Assert.Equal("Cotton shirt", objFirst.ITEM_NAME01);
            Assert.Equal("Acme Textiles Ltd", objFirst.VEN_NAME01);
            Assert.Equal("USD", objFirst.CCY_CODE);

            Assert.Equal("PO20260010002", Retrieve(Logic(), "NEXT", Line("PO2026001", "PO20260010001")).PO_DT);
            Assert.Equal("PO20260010002", Retrieve(Logic(), "PREV", Line("PO2026001", "PO20260010003")).PO_DT);
            Assert.Equal("PO20260010003", Retrieve(Logic(), "LAST", Line("PO2026001")).PO_DT);
            // CANCEL returns to the first line even from the last one, while ACTIVETAB and PICKUP
            // reload the key passed in.
            Assert.Equal("PO20260010001", Retrieve(Logic(), "CANCEL", Line("PO2026001", "PO20260010003")).PO_DT);
            Assert.Equal("PO20260010002", Retrieve(Logic(), "ACTIVETAB", Line("PO2026001", "PO20260010002")).PO_DT);
            Assert.Equal("PO20260010003", Retrieve(Logic(), "PICKUP", Line("PO2026001", "PO20260010003")).PO_DT);

            // Stepping past either end adds DataEOF or DataBOF. FIRST on a PO with no lines adds
            // DataBlank, while ACTIVETAB there only leaves the line Unproven.
            Assert.Contains(Retrieve(Logic(), "NEXT", Line("PO2026001", "PO20260010003")).Exceptions, e => e.Logistic == "DataEOF");
            Assert.Contains(Retrieve(Logic(), "PREV", Line("PO2026001", "PO20260010001")).Exceptions, e => e.Logistic == "DataBOF");
            Assert.Contains(Retrieve(Logic(), "FIRST", Line("PO-NONE")).Exceptions, e => e.Logistic == "DataBlank");
            Assert.Equal("Unproven", Retrieve(Logic(), "ACTIVETAB", Line("PO-NONE")).DATA_STATUS_CODE);
        }

        [Fact]
        public void Retrieves_follows_the_ZZOrderByAsc_setting()
        {
            UID02808BM objLogic = Logic();
            QueryRows objUpdate = new QueryRows(objLogic.Trans);
            objUpdate.CommandText = "UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZOrderByAsc'";
            objUpdate.Open();
            Assert.Equal("PO20260010003", Retrieve(objLogic, "FIRST", Line("PO2026001")).PO_DT);
            Assert.Equal("PO20260010001", Retrieve(objLogic, "NEXT", Line("PO2026001", "PO20260010002")).PO_DT);
            Assert.Equal("PO20260010003", Retrieve(objLogic, "PREV", Line("PO2026001", "PO20260010002")).PO_DT);
        }

        [Fact]
        public void Retrieves_LOOKUP_matches_one_column_or_any_column()
        {
            // With a single column, the value is matched against PORDTLM.ITEM_NO for the lines of
            // PO2026001.
            UID02808BE objByItem = Retrieve(Logic(), "LOOKUP", Line("PO2026001"), "PORDTLM.ITEM_NO", "btn");
            Assert.Equal("PO20260010003", objByItem.PO_DT);

            // A semicolon-separated list of columns, leading separator included, makes the lookup
            // search all of them.
            string cAny = ";PORDTLM.PO_NO;PORDTLM.PO_DT;PORDTLM.ITEM_NO;PORDTLM.UOM_CODE;PORDTLM.PU_UOM_CODE;PORDTLM.TRANS_UDFX3;PORDTLM.TRANS_UDFX4;PORDTLM.PO_DT_RMKS";
            Assert.Equal("PO20260010002", Retrieve(Logic(), "LOOKUP", Line("PO2026001"), cAny, "jeans").PO_DT);
            Assert.Equal("PO20260010003", Retrieve(Logic(), "LOOKUP", Line("PO2026001"), cAny, "BLACK").PO_DT);

            // When FABRIC finds no match on PO2026002, the line stays Unproven and no exception is
            // added, unlike FIRST on an empty PO.
            UID02808BE objOtherPO = Retrieve(Logic(), "LOOKUP", Line("PO2026002"), "PORDTLM.ITEM_NO", "FABRIC");
            Assert.Equal("Unproven", objOtherPO.DATA_STATUS_CODE);
            Assert.Empty(objOtherPO.Exceptions);
        }

        [Fact]
        public void Default_fills_configured_defaults_header_vendor_and_units()
        {
            UID02808BE objLine = Line("PO2026001");
            objLine.ITEM_NO = "FABRIC-200";
            objLine = Logic().Default(objLine);

            Assert.Equal(1m, objLine.PU_REQ_QTY);
            Assert.Equal(1m, objLine.UOM_XCHG);
            Assert.Equal("USD", objLine.CCY_CODE);
            Assert.Equal("OPEN", objLine.ODTP_STATUS);
            Assert.Equal("V001", objLine.VEN_CODE);
            Assert.Equal("Acme Textiles Ltd", objLine.VEN_NAME01);
            Assert.Equal("M", objLine.UOM_CODE);
            Assert.Equal("M", objLine.PU_UOM_CODE);

            UID02808BE objTyped = Line("PO2026001");
            objTyped.PU_REQ_QTY = 7;
            Assert.Equal(7m, Logic().Default(objTyped).PU_REQ_QTY);
        }

        [Fact]
        public void Search_fills_the_grid_with_filtered_rows_and_their_keys()
        {
            XEventArgs objArgs = new XEventArgs();
            objArgs.Top = 9;
            // Each T/V pair names a column and its filter value. T2 has no V2 yet, so only the
            // PO_NO filter applies and all three lines come back.
            objArgs.Data["T1"] = "PORDTLM.PO_NO";
            objArgs.Data["V1"] = "PO2026001";
            objArgs.Data["T2"] = "PARTBLM.ITEM_NAME01";
            UID02808BE objLine = Logic().Search(objArgs, new UID02808BE());

            Assert.Equal(3, objLine.Wxf.Rows.Count);
            Assert.Equal("Denim fabric", objLine.Wxf.Rows[1]["ITEM_NAME01"]);
            // Each PKs entry is a '|'-separated list of name=value pairs with Base64 values,
            // decoded here to read the second row's PO_DT.
            Spliter spKeys = new Spliter(objLine.Wxf.PKs[1]);
            spKeys.Separator = '|';
            spKeys.Separatorb = '=';
            spKeys.DecodeBase64 = true;
            spKeys.Split();
            Assert.Equal("PO20260010002", spKeys["PO_DT"]);

            // Adding V2 filters the item names by that value, which leaves one row.
            objArgs.Data["V2"] = "button";
            Assert.Single(Logic().Search(objArgs, new UID02808BE()).Wxf.Rows);
        }

        [Fact]
        public void A_user_without_the_right_is_refused_and_nothing_changes()
        {
            // VIEWER can read lines but is refused each change with its own exception, and NOBODY
            // is refused even reading and searching.
            UID02808BE objLine = Retrieve(Logic("VIEWER"), "FIRST", Line("PO2026001"));
            Assert.Equal("PO20260010001", objLine.PO_DT);

            Assert.Contains(Logic("VIEWER").AddNew(NewLine("PO2026001")).Exceptions, e => e.Logistic == "NotAddnewRight");
            objLine.PU_REQ_QTY = 999;
            Assert.Contains(Logic("VIEWER").Update(objLine).Exceptions, e => e.Logistic == "NotUpdateRight");
            Assert.Contains(Logic("VIEWER").Delete(objLine).Exceptions, e => e.Logistic == "NotDeleteRight");
            Assert.Contains(Retrieve(Logic("NOBODY"), "FIRST", Line("PO2026001")).Exceptions, e => e.Logistic == "NotAccessRight");
            Assert.Contains(Logic("NOBODY").Search(new XEventArgs(), new UID02808BE()).Exceptions, e => e.Logistic == "NotAccessRight");

            Assert.Equal(3L, Scalar("SELECT COUNT(*) FROM PORDTLM WHERE PO_NO = 'PO2026001'"));
            Assert.Equal(100m, Convert.ToDecimal(Scalar("SELECT PU_REQ_QTY FROM PORDTLM WHERE PO_DT = 'PO20260010001'")));
        }
    }
}
