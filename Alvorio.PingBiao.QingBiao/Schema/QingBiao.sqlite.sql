-- SQLite schema of the clearing checks (Alvorio.PingBiao.QingBiao, Eco modules): the tables and columns that the
-- modules and their entity loaders read and write with SQL that is not hidden. Names are those of the code's own SQL.

-- Section, bidders, unit projects (QingBiaoBase)
create table QingBiao_BiaoDuan (BiaoDuanGuid text, BiaoDuanName text, IsBaoMiBiao int);
create table QingBiao_BiaoJiaTable (BiaoDuanGuid text, DanWeiGuid text, DangWeiCode text, ExtendA text, ExtendB text, DanWeiLeiXing text, CompileDate text);
create table QingBiao_GongChengTable (BiaoDuanGuid text, DanWeiGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGCLeiXing text, ChildNo text, ChildName text, ParentNo text, DWtype int);
create table Qingbiao_dungchengtable (BiaoDuanGuid text, DanWeiGuid text, ChildNo text, ChildName text);
create table PB_BiaoDuan (BiaoDuanGuid text, ClassCode text, ExtendC text, ExtendD text);
create table QingBiao_JisuanResult (BiaoDuanGuid text, DanWeiGuid text, ResourceCLPriceConfig blob);
create table QingBiao_DanWeiJiaGeBuZheng (BiaoDuanGuid text, DanWeiGuid text, CompileDate text, ResourceCLPriceConfig blob);
create table PingBiao_CaiGouPingBiao (BiaoDuanGuid text, DanWeiGuid text, Shape text, DeleteFlag text, FinishQingBiaoShiJian text);

-- Bill items (QingDanAccordCheck; the tender bill's loader SQL is hidden)
create table PingBiao_TB_QingDan (Row_ID integer, BiaoDuanGuid text, DanWeiGuid text, DanWeiName text, DanWeiGCNO text, DanWeiGCName text,
  Xh text, QingDanNO text, QingDanName text, QingDanType int, XiangMuTZ text, Unit text, Quantity numeric, ZongHeUnitPrice numeric,
  LaborUnitPrice numeric, MaterialUnitPrice numeric, MachineUnitPrice numeric, OverheadUnitPrice numeric, Profit numeric,
  RiskUnitPrice numeric, ZongHeTotalPrice numeric, Remark text, Gcnr text, Jsgz text, Zcf numeric, Fcf numeric, Zgr numeric, Zgj numeric, isback text);
create table contract_PingBiao_Eval_QingDanItemErrorAccord (Row_ID text, PingBiaoBDGUID text, DanWeiGCNO text, DanWeiGCName text,
  DanWeiGuid text, DanWeiName text, QingDanNO text, QingDanName text, ErrorContent text, RightContent text, ErrorNum int,
  TiaoZhengTotal numeric, RevMoneyDescribe text, TiaoZhengType text, TiaoZhengMemo text, ErrorType text, RowID_QingDanItem int);
create table contract_PingBiao_TaoZhuang_Set (settype text, setitem text);

-- Measure items part 1 (OKCsxm1Mx; the tender list's loader SQL is hidden)
create table TB_Csxm1Mx (Row_ID integer, BiaoDuanGuid text, DanWeiGuid text, DanWeiName text, DanWeiGCNO text, DanWeiGCName text,
  Xh text, Mc text, Xmlb text, Js numeric, Jsjc text, Fl numeric, Je numeric, Je_OK numeric, Mc_OK text, GCType text,
  DuoQueX text, ISValidCheckTZ text, ISMathErrCheckTZ text, ISBiaoDi text);
create table PingBiao_Eval_OKCsxm1Mx (ROW_ID text, BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, DanWeiGuid text, DanWeiName text,
  XuHao text, ItemName text, ErrorContent text, RightContent text, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text,
  ClbhErrorType text, ErrorDescription text, ErrorType text, row_id_qingdanitem int);
create table zhb_gclqd (row_id integer, xh text, biaoduanguid text, danweigcguid text);
create table zhb_sncl (row_id integer, xuhao text, biaoduanguid text, danweigcguid text, qddanweiguid text);

-- Measure items part 2 (OKMeasureItem)
create table PingBiao_ZB_MeasureItem (BiaoDuanGuid text, MeasureItemID text, OrderNum text, MeasureItemType text, MeasureItemName text,
  Unit text, Quantity numeric, Xmtz text, GCType text, DanWeiGcNO text, DanWeiGCName text);
create table PingBiao_ZB_MaxZongHePrice (BiaoDuanGuid text, DANWEIGCNO text, OrderNum text, OrderNum4L1 text, MeasureItemStr text, ZongHePrice numeric);

-- Day work and employer-supplied materials (OKJiRiGMX, OKFbrgyclMx), one error table for both
create table PingBiao_ZB_JiRiGMX (BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, GCType text, Xh text, Mc text, Dw text,
  ZdSl numeric, Zhdj numeric, Zhhj numeric);
create table TB_JiRiGMX (Row_ID integer, RowGuid text, BelongXiaQuCode text, OperateUserName text, OperateDate text, YearFlag text,
  BiaoDuanGuid text, DanWeiGuid text, DanWeiName text, DanWeiGCNO text, DanWeiGCName text, GCType text, Xh text, Mc text, Dw text,
  ZdSl numeric, Zhdj numeric, Zhhj numeric, Lb text, ISValidCheckTZ text, DuoQueX text, ISMathErrCheckTZ text,
  Mc_OK text, ZdSl_OK numeric, Zhdj_OK numeric, Zhhj_OK numeric, ISBiaoDi text);
create table PingBiao_ZB_JiaGongCL (BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, GCType text, Xh text, RcjId text, Clbh text,
  Mc text, Ggxh text, Dw text, Sl numeric, Dj numeric, Hj numeric, Bz text);
create table TB_FbrgyclMx (Row_ID integer, GUID text, UNITCODE text, BiaoDuanGuid text, DanWeiGuid text, DanWeiName text, DanWeiGCNO text,
  DanWeiGCName text, GCType text, Xh text, RcjId text, Clbh text, Mc text, Ggxh text, Dw text, Sl numeric, Dj numeric, Hj numeric, Bz text,
  DuoQueX text, ISValidCheckTZ text, Is_Error_TZ text, Dw_OK text, Dj_OK numeric, ISBiaoDi text, Mc_OK text, Ggxh_OK text);
create table db_pingbiao_evaldetail_other (Guid text, BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGuid text, DanWeiName text,
  XH text, ItemName text, ErrorContent text, RightContent text, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text,
  ErrorInfo text, BriefInfo text, IssueInfo text, ErrorDescription text, ErrorType text);

-- Provisional sums and provisional material prices (OKZanLieJEMX, OKCaiLiaoZGMX; the bid loaders' SQL is hidden)
create table BUILD_ENGINEERING (BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, GCType text);
create table majoritem (BiaoDuanGuid text, DanWeiGCNO text, Xh text, Mc text, Dw text, ZdJe numeric, Bz text);
create table T_Error_OtherItem (Guid text, BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGuid text, DanWeiName text,
  XH text, ItemName text, ErrorContent text, RightContent text, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text,
  ErrorDescription text, ErrorType text);
create table PingBiao_ZB_CaiLiaoZGMX (BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, gctype text, xh text, clbh text, rcj_id text,
  mc text, ggxh text, dw text, sl numeric, dj numeric, hj numeric, bz text);
create table PingBiao_Eval_OKCaiLiaoZGMX (ROW_ID text, BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, DanWeiGuid text, DanWeiName text,
  XuHao text, ItemName text, ErrorContent text, RightContent text, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text,
  ClbhErrorType text, ErrorDescription text, ErrorType text);

-- Specialty works estimates (OKZhuanYeGCZGJMX)
create table PingBiao_ZB_ZhuanYeGCZGJ (BiaoDuanGuid text, DanWeiGCNO text, DanWeiGCName text, GCType text, Xh text, Mc text, GcNr text, Je numeric, Bz text);
create table TB_ZHUANYEGCZGJE (BIAODUANGUID text, DANWEIGUID text, DANWEINAME text, DANWEIGCNO text, DANWEIGCNAME text, GCTYPE text,
  XUHAO text, MINGCHEN_OK text, DNWEI_OK text, GCNR text, JINE_OK numeric, GONGYING text, DUOQUEX text, ISVALIDCHECKTZ text, ISBIAODI text,
  YZ_18 text, YZ_DNWEI text, YZ_GCNR text, YZ_JINE text);
create table PingBiao_ZB_ErrorTab_ZhuanYeGCZGJMX (BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGuid text, DanWeiName text,
  XH text, ItemName text, ErrorContent text, RightContent text, Order_ID int, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text,
  Type text, Stage text, PingBiaoBiaoDuanType text, ErrorDescription text, ErrorType text);

-- Other items (OKOtherItem)
create table T_QingDanBsMap_Error_OtherItem (GUID text, BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGuid text, DanWeiName text,
  XH text, ItemName text, ErrorContent text, RightContent text, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text,
  ErrorType text, ErrorDescription text, ErrorSource text, RowID_QingDanItem int);

-- Arithmetic checks (MathErrors): the fee and price views it reads, as tables, and its error table
create table View_Eval_Fywjmx (BiaoDuanGuid text, DanWeiGuid text, DataGuid text, FeeItemCode text, Marker text, MarkValue text, SumValue numeric, TotalPrice numeric);
create table View_Eval_DXGCFYWJMX (BiaoDuanGuid text, DanWeiGuid text, DataGuid text, FeeItemCode text, Marker text, MarkValue text, SumValue numeric, TotalPrice numeric);
create table View_Eval_DanWeiGC (BiaoDuanGuid text, DanWeiGuid text, ProjectNo text, TotalPrice numeric);
create table View_Eval_GLJEDECLGC (Source text, DataGuid text, FSort int, BiaoDuanGuid text, QingDanUnitGuid text, DanWeiGuid text, DanWeiName text, ProjectNo text,
  DisplayNo text, Name text, Unit text, Quantity numeric, UnitPrice numeric, TotalPrice numeric, CalTotalPrice numeric, LaborUnitPrice numeric,
  MaterialUnitPrice numeric, MachineUnitPrice numeric, ManagementUnitPrice numeric, ProfitUnitPrice numeric);
create table View_Eval_QDZHDJFX as select * from View_Eval_GLJEDECLGC;
create table View_Eval_CSXM1EX as select * from View_Eval_GLJEDECLGC;
create table View_Eval_CSXM2EX as select * from View_Eval_GLJEDECLGC;
create table View_Eval_CSXMZHDJFX as select * from View_Eval_GLJEDECLGC;
create table View_Eval_QDZHDJEx as select * from View_Eval_GLJEDECLGC;
create table View_Eval_CSXMZHDJEx as select * from View_Eval_GLJEDECLGC;
create table View_Eval_JRGXMEX as select * from View_Eval_GLJEDECLGC;
create table pb_geinfo_edtn2 (BiaoDuanGuid text, RefUnitGuid text, Price numeric);
create table pb_geinfo_eva_unitfees (BiaoDuanGuid text, DanWeiGuid text, TotalPrice numeric);
create table pb_eval_mathcheckerrors (id text, BiaoDuanGuid text, DanWeiGuid text, DanWeiName text, DanWeiGCName text, DanWeiGCNO text,
  Formula text, TSXX text, ErrorDW text, TotalPrice numeric, CalTotalPrice numeric, ISTiaoZheng text, ErrorType text, TiaoZhengPrice numeric,
  Name text, Unit text, Quantity numeric, UnitPrice numeric, LaborUnitPrice numeric, MaterialUnitPrice numeric, MachineUnitPrice numeric,
  OverheadUnitPrice numeric, Profit numeric);
