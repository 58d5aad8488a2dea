#pragma warning disable 1591

namespace ObveDex.Data.Legacy {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PmLegacyDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MasterTestRecordDataTable : global::System.Data.TypedTableBase<MasterTestRecordRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PmLegacyDataSet.MasterTestRecordDataTable cln = ((PmLegacyDataSet.MasterTestRecordDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MasterTestRecordDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnMasterTestRecord_Key = base.Columns["MasterTestRecord_Key"];
                this.columnSiteID = base.Columns["SiteID"];
                this.columnTechName1 = base.Columns["TechName1"];
                this.columnTechName2 = base.Columns["TechName2"];
                this.columnComment = base.Columns["Comment"];
                this.columnDataFile = base.Columns["DataFile"];
                this.columnAnalyzerSN = base.Columns["AnalyzerSN"];
                this.columnCalibrationDate = base.Columns["CalibrationDate"];
                this.columnCreated = base.Columns["Created"];
                this.columnLastModified = base.Columns["LastModified"];
                this.columnTimeZoneBiasMinutes = base.Columns["TimeZoneBiasMinutes"];
                this.columnSiteDescription_Key = base.Columns["SiteDescription_Key"];
                this.columnUTS11 = base.Columns["UTS11"];
                this.columnUTS12 = base.Columns["UTS12"];
                this.columnUTS13 = base.Columns["UTS13"];
                this.columnUTS21 = base.Columns["UTS21"];
                this.columnUTS22 = base.Columns["UTS22"];
                this.columnUTS23 = base.Columns["UTS23"];
                this.columnUTS31 = base.Columns["UTS31"];
                this.columnUTS32 = base.Columns["UTS32"];
                this.columnUTS33 = base.Columns["UTS33"];
                this.columnUTS41 = base.Columns["UTS41"];
                this.columnUTS42 = base.Columns["UTS42"];
                this.columnUTS43 = base.Columns["UTS43"];
                this.columnUTS51 = base.Columns["UTS51"];
                this.columnUTS52 = base.Columns["UTS52"];
                this.columnUTS53 = base.Columns["UTS53"];
                this.columnUTS61 = base.Columns["UTS61"];
                this.columnUTS62 = base.Columns["UTS62"];
                this.columnUTS63 = base.Columns["UTS63"];
                this.columnUTS71 = base.Columns["UTS71"];
                this.columnUTS72 = base.Columns["UTS72"];
                this.columnUTS73 = base.Columns["UTS73"];
                this.columnUTS81 = base.Columns["UTS81"];
                this.columnUTS82 = base.Columns["UTS82"];
                this.columnUTS83 = base.Columns["UTS83"];
                this.columnUTS91 = base.Columns["UTS91"];
                this.columnUTS92 = base.Columns["UTS92"];
                this.columnUTS93 = base.Columns["UTS93"];
                this.columnUTS101 = base.Columns["UTS101"];
                this.columnUTS102 = base.Columns["UTS102"];
                this.columnUTS103 = base.Columns["UTS103"];
                this.columnUTS111 = base.Columns["UTS111"];
                this.columnUTS112 = base.Columns["UTS112"];
                this.columnUTS113 = base.Columns["UTS113"];
                this.columnUTS121 = base.Columns["UTS121"];
                this.columnUTS122 = base.Columns["UTS122"];
                this.columnUTS123 = base.Columns["UTS123"];
                this.columnUTS131 = base.Columns["UTS131"];
                this.columnUTS132 = base.Columns["UTS132"];
                this.columnUTS133 = base.Columns["UTS133"];
                this.columnUTS141 = base.Columns["UTS141"];
                this.columnUTS142 = base.Columns["UTS142"];
                this.columnUTS143 = base.Columns["UTS143"];
                this.columnUTS151 = base.Columns["UTS151"];
                this.columnUTS152 = base.Columns["UTS152"];
                this.columnUTS153 = base.Columns["UTS153"];
                this.columnUTS161 = base.Columns["UTS161"];
                this.columnUTS162 = base.Columns["UTS162"];
                this.columnUTS163 = base.Columns["UTS163"];
                this.columnUTS171 = base.Columns["UTS171"];
                this.columnUTS172 = base.Columns["UTS172"];
                this.columnUTS173 = base.Columns["UTS173"];
                this.columnUTS181 = base.Columns["UTS181"];
                this.columnUTS182 = base.Columns["UTS182"];
                this.columnUTS183 = base.Columns["UTS183"];
                this.columnUTS191 = base.Columns["UTS191"];
                this.columnUTS192 = base.Columns["UTS192"];
                this.columnUTS193 = base.Columns["UTS193"];
                this.columnUTS201 = base.Columns["UTS201"];
                this.columnUTS202 = base.Columns["UTS202"];
                this.columnUTS203 = base.Columns["UTS203"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnMasterTestRecord_Key = new global::System.Data.DataColumn("MasterTestRecord_Key", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterTestRecord_Key);
                this.columnSiteID = new global::System.Data.DataColumn("SiteID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSiteID);
                this.columnTechName1 = new global::System.Data.DataColumn("TechName1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTechName1);
                this.columnTechName2 = new global::System.Data.DataColumn("TechName2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTechName2);
                this.columnComment = new global::System.Data.DataColumn("Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComment);
                this.columnDataFile = new global::System.Data.DataColumn("DataFile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataFile);
                this.columnAnalyzerSN = new global::System.Data.DataColumn("AnalyzerSN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalyzerSN);
                this.columnCalibrationDate = new global::System.Data.DataColumn("CalibrationDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationDate);
                this.columnCreated = new global::System.Data.DataColumn("Created", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreated);
                this.columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                this.columnTimeZoneBiasMinutes = new global::System.Data.DataColumn("TimeZoneBiasMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeZoneBiasMinutes);
                this.columnSiteDescription_Key = new global::System.Data.DataColumn("SiteDescription_Key", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSiteDescription_Key);
                this.columnUTS11 = new global::System.Data.DataColumn("UTS11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS11);
                this.columnUTS12 = new global::System.Data.DataColumn("UTS12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS12);
                this.columnUTS13 = new global::System.Data.DataColumn("UTS13", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS13);
                this.columnUTS21 = new global::System.Data.DataColumn("UTS21", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS21);
                this.columnUTS22 = new global::System.Data.DataColumn("UTS22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS22);
                this.columnUTS23 = new global::System.Data.DataColumn("UTS23", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS23);
                this.columnUTS31 = new global::System.Data.DataColumn("UTS31", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS31);
                this.columnUTS32 = new global::System.Data.DataColumn("UTS32", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS32);
                this.columnUTS33 = new global::System.Data.DataColumn("UTS33", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS33);
                this.columnUTS41 = new global::System.Data.DataColumn("UTS41", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS41);
                this.columnUTS42 = new global::System.Data.DataColumn("UTS42", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS42);
                this.columnUTS43 = new global::System.Data.DataColumn("UTS43", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS43);
                this.columnUTS51 = new global::System.Data.DataColumn("UTS51", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS51);
                this.columnUTS52 = new global::System.Data.DataColumn("UTS52", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS52);
                this.columnUTS53 = new global::System.Data.DataColumn("UTS53", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS53);
                this.columnUTS61 = new global::System.Data.DataColumn("UTS61", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS61);
                this.columnUTS62 = new global::System.Data.DataColumn("UTS62", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS62);
                this.columnUTS63 = new global::System.Data.DataColumn("UTS63", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS63);
                this.columnUTS71 = new global::System.Data.DataColumn("UTS71", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS71);
                this.columnUTS72 = new global::System.Data.DataColumn("UTS72", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS72);
                this.columnUTS73 = new global::System.Data.DataColumn("UTS73", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS73);
                this.columnUTS81 = new global::System.Data.DataColumn("UTS81", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS81);
                this.columnUTS82 = new global::System.Data.DataColumn("UTS82", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS82);
                this.columnUTS83 = new global::System.Data.DataColumn("UTS83", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS83);
                this.columnUTS91 = new global::System.Data.DataColumn("UTS91", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS91);
                this.columnUTS92 = new global::System.Data.DataColumn("UTS92", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS92);
                this.columnUTS93 = new global::System.Data.DataColumn("UTS93", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS93);
                this.columnUTS101 = new global::System.Data.DataColumn("UTS101", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS101);
                this.columnUTS102 = new global::System.Data.DataColumn("UTS102", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS102);
                this.columnUTS103 = new global::System.Data.DataColumn("UTS103", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS103);
                this.columnUTS111 = new global::System.Data.DataColumn("UTS111", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS111);
                this.columnUTS112 = new global::System.Data.DataColumn("UTS112", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS112);
                this.columnUTS113 = new global::System.Data.DataColumn("UTS113", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS113);
                this.columnUTS121 = new global::System.Data.DataColumn("UTS121", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS121);
                this.columnUTS122 = new global::System.Data.DataColumn("UTS122", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS122);
                this.columnUTS123 = new global::System.Data.DataColumn("UTS123", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS123);
                this.columnUTS131 = new global::System.Data.DataColumn("UTS131", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS131);
                this.columnUTS132 = new global::System.Data.DataColumn("UTS132", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS132);
                this.columnUTS133 = new global::System.Data.DataColumn("UTS133", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS133);
                this.columnUTS141 = new global::System.Data.DataColumn("UTS141", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS141);
                this.columnUTS142 = new global::System.Data.DataColumn("UTS142", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS142);
                this.columnUTS143 = new global::System.Data.DataColumn("UTS143", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS143);
                this.columnUTS151 = new global::System.Data.DataColumn("UTS151", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS151);
                this.columnUTS152 = new global::System.Data.DataColumn("UTS152", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS152);
                this.columnUTS153 = new global::System.Data.DataColumn("UTS153", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS153);
                this.columnUTS161 = new global::System.Data.DataColumn("UTS161", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS161);
                this.columnUTS162 = new global::System.Data.DataColumn("UTS162", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS162);
                this.columnUTS163 = new global::System.Data.DataColumn("UTS163", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS163);
                this.columnUTS171 = new global::System.Data.DataColumn("UTS171", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS171);
                this.columnUTS172 = new global::System.Data.DataColumn("UTS172", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS172);
                this.columnUTS173 = new global::System.Data.DataColumn("UTS173", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS173);
                this.columnUTS181 = new global::System.Data.DataColumn("UTS181", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS181);
                this.columnUTS182 = new global::System.Data.DataColumn("UTS182", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS182);
                this.columnUTS183 = new global::System.Data.DataColumn("UTS183", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS183);
                this.columnUTS191 = new global::System.Data.DataColumn("UTS191", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS191);
                this.columnUTS192 = new global::System.Data.DataColumn("UTS192", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS192);
                this.columnUTS193 = new global::System.Data.DataColumn("UTS193", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS193);
                this.columnUTS201 = new global::System.Data.DataColumn("UTS201", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS201);
                this.columnUTS202 = new global::System.Data.DataColumn("UTS202", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS202);
                this.columnUTS203 = new global::System.Data.DataColumn("UTS203", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUTS203);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnMasterTestRecord_Key}, true));
                this.columnMasterTestRecord_Key.AllowDBNull = false;
                this.columnMasterTestRecord_Key.Unique = true;
                this.columnSiteID.AllowDBNull = false;
                this.columnSiteID.MaxLength = 32;
                this.columnTechName1.AllowDBNull = false;
                this.columnTechName1.MaxLength = 32;
                this.columnTechName2.AllowDBNull = false;
                this.columnTechName2.MaxLength = 32;
                this.columnComment.MaxLength = 2000;
                this.columnDataFile.MaxLength = 32;
                this.columnAnalyzerSN.MaxLength = 20;
                this.columnCreated.AllowDBNull = false;
                this.columnLastModified.AllowDBNull = false;
                this.columnTimeZoneBiasMinutes.AllowDBNull = false;
                this.columnSiteDescription_Key.AllowDBNull = false;
                this.columnUTS11.MaxLength = 32;
                this.columnUTS12.MaxLength = 32;
                this.columnUTS13.MaxLength = 32;
                this.columnUTS21.MaxLength = 32;
                this.columnUTS22.MaxLength = 32;
                this.columnUTS23.MaxLength = 32;
                this.columnUTS31.MaxLength = 32;
                this.columnUTS32.MaxLength = 32;
                this.columnUTS33.MaxLength = 32;
                this.columnUTS41.MaxLength = 32;
                this.columnUTS42.MaxLength = 32;
                this.columnUTS43.MaxLength = 32;
                this.columnUTS51.MaxLength = 32;
                this.columnUTS52.MaxLength = 32;
                this.columnUTS53.MaxLength = 32;
                this.columnUTS61.AllowDBNull = false;
                this.columnUTS61.MaxLength = 32;
                this.columnUTS62.AllowDBNull = false;
                this.columnUTS62.MaxLength = 32;
                this.columnUTS63.AllowDBNull = false;
                this.columnUTS63.MaxLength = 32;
                this.columnUTS71.AllowDBNull = false;
                this.columnUTS71.MaxLength = 32;
                this.columnUTS72.AllowDBNull = false;
                this.columnUTS72.MaxLength = 32;
                this.columnUTS73.AllowDBNull = false;
                this.columnUTS73.MaxLength = 32;
                this.columnUTS81.AllowDBNull = false;
                this.columnUTS81.MaxLength = 32;
                this.columnUTS82.AllowDBNull = false;
                this.columnUTS82.MaxLength = 32;
                this.columnUTS83.AllowDBNull = false;
                this.columnUTS83.MaxLength = 32;
                this.columnUTS91.AllowDBNull = false;
                this.columnUTS91.MaxLength = 32;
                this.columnUTS92.AllowDBNull = false;
                this.columnUTS92.MaxLength = 32;
                this.columnUTS93.AllowDBNull = false;
                this.columnUTS93.MaxLength = 32;
                this.columnUTS101.AllowDBNull = false;
                this.columnUTS101.MaxLength = 32;
                this.columnUTS102.AllowDBNull = false;
                this.columnUTS102.MaxLength = 32;
                this.columnUTS103.AllowDBNull = false;
                this.columnUTS103.MaxLength = 32;
                this.columnUTS111.AllowDBNull = false;
                this.columnUTS111.MaxLength = 32;
                this.columnUTS112.AllowDBNull = false;
                this.columnUTS112.MaxLength = 32;
                this.columnUTS113.AllowDBNull = false;
                this.columnUTS113.MaxLength = 32;
                this.columnUTS121.AllowDBNull = false;
                this.columnUTS121.MaxLength = 32;
                this.columnUTS122.AllowDBNull = false;
                this.columnUTS122.MaxLength = 32;
                this.columnUTS123.AllowDBNull = false;
                this.columnUTS123.MaxLength = 32;
                this.columnUTS131.AllowDBNull = false;
                this.columnUTS131.MaxLength = 32;
                this.columnUTS132.AllowDBNull = false;
                this.columnUTS132.MaxLength = 32;
                this.columnUTS133.AllowDBNull = false;
                this.columnUTS133.MaxLength = 32;
                this.columnUTS141.AllowDBNull = false;
                this.columnUTS141.MaxLength = 32;
                this.columnUTS142.AllowDBNull = false;
                this.columnUTS142.MaxLength = 32;
                this.columnUTS143.AllowDBNull = false;
                this.columnUTS143.MaxLength = 32;
                this.columnUTS151.AllowDBNull = false;
                this.columnUTS151.MaxLength = 32;
                this.columnUTS152.AllowDBNull = false;
                this.columnUTS152.MaxLength = 32;
                this.columnUTS153.AllowDBNull = false;
                this.columnUTS153.MaxLength = 32;
                this.columnUTS161.AllowDBNull = false;
                this.columnUTS161.MaxLength = 32;
                this.columnUTS162.AllowDBNull = false;
                this.columnUTS162.MaxLength = 32;
                this.columnUTS163.AllowDBNull = false;
                this.columnUTS163.MaxLength = 32;
                this.columnUTS171.AllowDBNull = false;
                this.columnUTS171.MaxLength = 32;
                this.columnUTS172.AllowDBNull = false;
                this.columnUTS172.MaxLength = 32;
                this.columnUTS173.AllowDBNull = false;
                this.columnUTS173.MaxLength = 32;
                this.columnUTS181.AllowDBNull = false;
                this.columnUTS181.MaxLength = 32;
                this.columnUTS182.AllowDBNull = false;
                this.columnUTS182.MaxLength = 32;
                this.columnUTS183.AllowDBNull = false;
                this.columnUTS183.MaxLength = 32;
                this.columnUTS191.AllowDBNull = false;
                this.columnUTS191.MaxLength = 32;
                this.columnUTS192.AllowDBNull = false;
                this.columnUTS192.MaxLength = 32;
                this.columnUTS193.AllowDBNull = false;
                this.columnUTS193.MaxLength = 32;
                this.columnUTS201.AllowDBNull = false;
                this.columnUTS201.MaxLength = 32;
                this.columnUTS202.AllowDBNull = false;
                this.columnUTS202.MaxLength = 32;
                this.columnUTS203.AllowDBNull = false;
                this.columnUTS203.MaxLength = 32;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public MasterTestRecordRow NewMasterTestRecordRow() {
                return ((MasterTestRecordRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MasterTestRecordRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(MasterTestRecordRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.MasterTestRecordRowChanged != null)) {
                    this.MasterTestRecordRowChanged(this, new MasterTestRecordRowChangeEvent(((MasterTestRecordRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.MasterTestRecordRowChanging != null)) {
                    this.MasterTestRecordRowChanging(this, new MasterTestRecordRowChangeEvent(((MasterTestRecordRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.MasterTestRecordRowDeleted != null)) {
                    this.MasterTestRecordRowDeleted(this, new MasterTestRecordRowChangeEvent(((MasterTestRecordRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.MasterTestRecordRowDeleting != null)) {
                    this.MasterTestRecordRowDeleting(this, new MasterTestRecordRowChangeEvent(((MasterTestRecordRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveMasterTestRecordRow(MasterTestRecordRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                PmLegacyDataSet ds = new PmLegacyDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "MasterTestRecordDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
