-- Seed data: three POs (PO2026001 open, PO2026002 closed, PO2026003 open with 18 lines to page through), their lines, the codes they use,
-- a user with every right (ADMIN, session LB-ADMIN) and one with ACCESS only (VIEWER, session LB-VIEWER),
-- and the framework rows that the panel names.
INSERT INTO VENRTBM VALUES ('V001', 'Acme Textiles Ltd'), ('V002', 'Nordic Yarns AB');
INSERT INTO UOMTBLM VALUES ('PCS'), ('DOZ'), ('M'), ('BOX');
INSERT INTO COLORTM VALUES ('RED'), ('BLUE'), ('BLACK');
INSERT INTO SIZECDM VALUES ('S'), ('M'), ('L'), ('XL');
INSERT INTO PARTBLM VALUES ('SHIRT-100', 'Cotton shirt', 'Long sleeve', 'PCS'),
    ('FABRIC-200', 'Denim fabric', '12 oz', 'M'), ('BTN-300', 'Metal button', '15 mm', 'PCS');
INSERT INTO PORHDTM VALUES ('PO2026001', 'USD', 'OPEN', 'V001'), ('PO2026002', 'EUR', 'CLOSED', 'V002'),
    ('PO2026003', 'EUR', 'OPEN', 'V002');
INSERT INTO PORDTLM (PO_DT, PO_NO, SERIAL_NO, ITEM_NO, UOM_CODE, PU_REQ_QTY, PO_REQ_QTY, UOM_XCHG, PU_UNIT_PRICE, PO_UNIT_PRICE,
    PU_UOM_CODE, PO_REQ_DATE, TRANS_UDFX3, TRANS_UDFX4, PO_DT_RMKS, PO_BAL_QTY, PO_REC_QTY, ZADD_DATE, ZADD_USER, ZCHG_DATE, ZCHG_USER,
    ZSECURITY_CODE1, ZSECURITY_CODE2, ZSECURITY_CODE3, ZSECURITY_CODE4, ZSECURITY_CODE5, ZSECURITY_CODE6, ZSECURITY_RIGHT) VALUES
    ('PO20260010001', 'PO2026001', 1, 'SHIRT-100', 'PCS', 100, 100, 1, 12.5, 12.5, 'PCS', '2027-01-15 00:00:00', 'RED', 'M', 'First batch',
        100, 0, '2026-11-02 09:00:00', 'ADMIN', '0001-01-01 00:00:00', '', 'HQ', '', '', '', '', '', 50),
    ('PO20260010002', 'PO2026001', 2, 'FABRIC-200', 'M', 250, 250, 1, 4.2, 4.2, 'M', '2027-01-20 00:00:00', 'BLUE', '', 'Denim for jeans',
        200, 50, '2026-11-02 09:05:00', 'ADMIN', '0001-01-01 00:00:00', '', 'HQ', '', '', '', '', '', 50),
    ('PO20260010003', 'PO2026001', 3, 'BTN-300', 'PCS', 1000, 1000, 1, 0.05, 0.05, 'PCS', '2027-01-20 00:00:00', 'BLACK', '', '',
        1000, 0, '2026-11-02 09:10:00', 'ADMIN', '0001-01-01 00:00:00', '', 'HQ', '', '', '', '', '', 50),
    ('PO20260020001', 'PO2026002', 1, 'SHIRT-100', 'PCS', 40, 40, 1, 11, 11, 'PCS', '2026-12-01 00:00:00', 'BLUE', 'L', '',
        0, 40, '2026-10-01 10:00:00', 'ADMIN', '0001-01-01 00:00:00', '', 'HQ', '', '', '', '', '', 50),
    ('PO20260020002', 'PO2026002', 2, 'BTN-300', 'PCS', 500, 500, 1, 0.04, 0.04, 'PCS', '2026-12-01 00:00:00', '', '', '',
        0, 500, '2026-10-01 10:05:00', 'ADMIN', '0001-01-01 00:00:00', '', 'HQ', '', '', '', '', '', 50);
INSERT INTO PORDTLM (PO_DT, PO_NO, SERIAL_NO, ITEM_NO, UOM_CODE, PU_REQ_QTY, PO_REQ_QTY, UOM_XCHG, PU_UNIT_PRICE, PO_UNIT_PRICE,
    PU_UOM_CODE, PO_REQ_DATE, TRANS_UDFX3, TRANS_UDFX4, PO_DT_RMKS, PO_BAL_QTY, PO_REC_QTY, ZADD_DATE, ZADD_USER, ZCHG_DATE, ZCHG_USER,
    ZSECURITY_CODE1, ZSECURITY_CODE2, ZSECURITY_CODE3, ZSECURITY_CODE4, ZSECURITY_CODE5, ZSECURITY_CODE6, ZSECURITY_RIGHT)
    WITH RECURSIVE N(I) AS (SELECT 1 UNION ALL SELECT I + 1 FROM N WHERE I < 18)
    SELECT 'PO2026003' || printf('%04d', I), 'PO2026003', I, 'SHIRT-100', 'PCS', 10 * I, 10 * I, 1, 11, 11, 'PCS', '2027-03-01 00:00:00',
        'BLUE', 'S', 'Size run ' || I, 10 * I, 0, '2026-11-20 08:00:00', 'ADMIN', '0001-01-01 00:00:00', '', 'HQ', '', '', '', '', '', 50 FROM N;

INSERT INTO ZZLIVEBLOCK VALUES ('LB-ADMIN', 'ADMIN', 'EN'), ('LB-VIEWER', 'VIEWER', 'EN');
INSERT INTO ZZDOCSRIGHT VALUES ('UID02808B', 'ADMIN', 'ACCESS'), ('UID02808B', 'ADMIN', 'ADDNEW'), ('UID02808B', 'ADMIN', 'UPDATE'),
    ('UID02808B', 'ADMIN', 'DELETE'), ('UID02808B', 'ADMIN', 'SECURITY_CODE'), ('UID02808B', 'VIEWER', 'ACCESS');
INSERT INTO ZZDATAPERM VALUES ('ADMIN', 'PORDTLM', 'HQ', '', '', '', '', '', 50), ('VIEWER', 'PORDTLM', 'HQ', '', '', '', '', '', 10);
INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', '', 'YES'), ('ZZLOOKUP_ANY_COLUMN', '', 'NO');
INSERT INTO ZZDEFAULT VALUES ('UID02808B', 'PU_REQ_QTY', '1'), ('UID02808B', 'UOM_XCHG', '1');
INSERT INTO ZZSTATUSCHK VALUES ('ODTP_CODE_DT', 'OPEN', 'ADDNEW,UPDATE,DELETE', 'lbl_StatusRefused'),
    ('ODTP_CODE_DT', 'CLOSED', '', 'lbl_StatusRefused');
INSERT INTO ZZUSQL VALUES ('QID02808B', 'PORDTLM LEFT JOIN PARTBLM ON PARTBLM.ITEM_NO = PORDTLM.ITEM_NO', 'PORDTLM.PO_DT');
INSERT INTO ZZUSQLCOL VALUES ('QID02808B', 1, 'PORDTLM', 'PO_DT'), ('QID02808B', 2, 'PORDTLM', 'SERIAL_NO'),
    ('QID02808B', 3, 'PORDTLM', 'ITEM_NO'), ('QID02808B', 4, 'PARTBLM', 'ITEM_NAME01'), ('QID02808B', 5, 'PORDTLM', 'PU_REQ_QTY'),
    ('QID02808B', 6, 'PORDTLM', 'PU_UOM_CODE'), ('QID02808B', 7, 'PORDTLM', 'PU_UNIT_PRICE'), ('QID02808B', 8, 'PORDTLM', 'PO_REQ_DATE');
INSERT INTO ZZUGET VALUES ('QDD02808B', 'PORDTLM.PO_DT'), ('UGET0002A', 'PORHDTM.PO_NO'), ('UGET0003A', 'VENRTBM.VEN_CODE'),
    ('BXD20077A', 'PARTBLM.ITEM_NO'), ('UOM_CODE', 'UOMTBLM.UOM_CODE'), ('COLOR_CODE', 'COLORTM.COLOR_CODE'), ('SIZE_CODE', 'SIZECDM.SIZE_CODE');
INSERT INTO ZZBUTTON VALUES
    ('BASIC_POST', 'FIRST', 'POST', 1, 'lbl_BTN_FIRST', 'RETRIEVE;FIRST', 'VIEW', 'VIEW', ''),
    ('BASIC_POST', 'PREV', 'POST', 2, 'lbl_BTN_PREV', 'RETRIEVE;PREV', 'VIEW', 'VIEW', ''),
    ('BASIC_POST', 'NEXT', 'POST', 3, 'lbl_BTN_NEXT', 'RETRIEVE;NEXT', 'VIEW', 'VIEW', ''),
    ('BASIC_POST', 'LAST', 'POST', 4, 'lbl_BTN_LAST', 'RETRIEVE;LAST', 'VIEW', 'VIEW', ''),
    ('BASIC_POST', 'NEW', 'POST', 5, 'lbl_BTN_NEW', 'DEFAULT', 'ADDNEW', 'VIEW', ''),
    ('BASIC_POST', 'EDIT', 'POST', 6, 'lbl_BTN_EDIT', 'RETRIEVE;', 'UPDATE', 'VIEW', 'Verified'),
    ('BASIC_POST', 'DELETE', 'POST', 7, 'lbl_BTN_DELETE', 'DELETE', 'VIEW', 'VIEW', 'Verified'),
    ('BASIC_POST', 'SAVE_NEW', 'POST', 8, 'lbl_BTN_SAVE', 'ADDNEW', 'VIEW', 'ADDNEW', ''),
    ('BASIC_POST', 'SAVE', 'POST', 9, 'lbl_BTN_SAVE', 'UPDATE', 'VIEW', 'UPDATE', ''),
    ('BASIC_POST', 'CANCEL', 'POST', 10, 'lbl_BTN_CANCEL', 'RETRIEVE;CANCEL', 'VIEW', 'ADDNEW,UPDATE', ''),
    ('UID02808B_FUNS', 'RECEIPTS', 'FUNS', 1, 'lbl_BTN_RECEIPTS', 'RECEIPTS;', 'VIEW', 'VIEW', 'Verified'),
    ('Basic_VFS', 'ATTACH', 'FUNS', 1, 'lbl_BTN_ATTACH', 'ATTACH;', 'VIEW', 'VIEW', 'Verified'),
    ('ADVANCE', 'PRINT', 'PRINT', 1, 'lbl_BTN_PRINT', 'PRINT;', 'VIEW', 'VIEW', 'Verified');
INSERT INTO ZZCAPTION VALUES
    ('UID02808B', 'lbl_UID02808B', 'PO detail'), ('UID02808B', 'lbl_PO_NO', 'PO No.'), ('UID02808B', 'lbl_PO_DT', 'Line key'),
    ('UID02808B', 'lbl_SERIAL_NO', 'Line'), ('UID02808B', 'lbl_ODTP_STATUS', 'PO status'), ('UID02808B', 'lbl_VEN_CODE', 'Vendor'),
    ('UID02808B', 'lbl_VEN_NAME01', 'Vendor name'), ('UID02808B', 'lbl_ITEM_NO', 'Item'), ('UID02808B', 'lbl_ITEM_NAME01', 'Item name'),
    ('UID02808B', 'lbl_ITEM_NAME02', 'Item description'), ('UID02808B', 'lbl_UOM_CODE', 'Stock unit'),
    ('UID02808B', 'lbl_PU_REQ_QTY', 'Order qty'), ('UID02808B', 'lbl_PO_REQ_QTY', 'Stock qty'), ('UID02808B', 'lbl_UOM_XCHG', 'Unit rate'),
    ('UID02808B', 'lbl_PU_UNIT_PRICE', 'Unit price'), ('UID02808B', 'lbl_PO_UNIT_PRICE', 'Stock unit price'),
    ('UID02808B', 'lbl_PU_UOM_CODE', 'Order unit'), ('UID02808B', 'lbl_PO_REQ_DATE', 'Required date'), ('UID02808B', 'lbl_CCY_CODE', 'Currency'),
    ('UID02808B', 'lbl_TRANS_UDFX3', 'Colour'), ('UID02808B', 'lbl_TRANS_UDFX4', 'Size'), ('UID02808B', 'lbl_PO_DT_RMKS', 'Remarks'),
    ('UID02808B', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02808B', 'lbl_USECURITY_CODE2', 'Security code 2'),
    ('UID02808B', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02808B', 'lbl_USECURITY_CODE4', 'Security code 4'),
    ('UID02808B', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02808B', 'lbl_USECURITY_CODE6', 'Security code 6'),
    ('UID02808B', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02808B', 'lbl_USTAGE_CODE', 'Stage'),
    ('UID02808B', 'lbl_UXDIR_CODE', 'Folder'), ('UID02808B', 'lbl_UZADD_DATE', 'Added on'), ('UID02808B', 'lbl_UZADD_USER', 'Added by'),
    ('UID02808B', 'lbl_UZCHG_DATE', 'Changed on'), ('UID02808B', 'lbl_UZCHG_USER', 'Changed by'), ('UID02808B', 'lbl_XUID_CODE', 'Panel'),
    ('UID02808B', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'), ('', 'lbl_Date_Column_Title', 'yyyy-mm-dd'),
    ('', 'lbl_BTN_FIRST', 'First'), ('', 'lbl_BTN_PREV', 'Previous'), ('', 'lbl_BTN_NEXT', 'Next'), ('', 'lbl_BTN_LAST', 'Last'),
    ('', 'lbl_BTN_NEW', 'New'), ('', 'lbl_BTN_EDIT', 'Edit'), ('', 'lbl_BTN_DELETE', 'Delete'), ('', 'lbl_BTN_SAVE', 'Save'),
    ('', 'lbl_BTN_CANCEL', 'Cancel'), ('', 'lbl_BTN_RECEIPTS', 'Receipts'), ('', 'lbl_BTN_ATTACH', 'Attachments'), ('', 'lbl_BTN_PRINT', 'Print'), ('', 'lbl_BTN_FIND', 'Find'),
    ('', 'DataMiss', 'is required'), ('', 'DataNotFd', 'not found'), ('', 'DataExist', 'already exists'),
    ('', 'DataEOF', 'No further line'), ('', 'DataBOF', 'No earlier line'), ('', 'DataBlank', 'No line'),
    ('', 'INVALID', 'is below the quantity already received'), ('', 'NotAccessRight', 'You have no right to see this panel'),
    ('', 'NotAddnewRight', 'You have no right to add lines'), ('', 'NotUpdateRight', 'You have no right to change lines'),
    ('', 'NotDeleteRight', 'You have no right to delete lines'), ('', 'lbl_StatusRefused', 'The PO status does not allow this');
