/*
 * Holds one priced item row (serial number, name, remark, quantity, unit, unit and total price)
 * and loads every row of a section from the database, grouped first by unit code and then by
 * serial number. Each item keeps the QingBiaoBase given to its constructor, and GetItems takes its
 * database from it, so an item must be built with a usable base before GetItems is called.
 * GetItems picks command text by provider, reads each row into a new item sharing that same base,
 * and files it under its DanWeiCode and SerialNo. The properties are plain get/set wrappers over
 * private fields, plus two aliases onto existing fields.
 */
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// Serialization through the [Serializable] path also covers the qbBase field, so QingBiaoBase
    /// has to be serializable too for such serialization to succeed.
    /// </summary>
    [System.Serializable]
    public class PingBiao_ZB_QingDanBTItem
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return ProjectUnitNo; } set { ProjectUnitNo = value; } }
        /// <summary>
        /// Shares the mc field with ItemCode, filled from the reader's Mc column.
        /// </summary>
        public string Mc { get { return ItemCode; } set { ItemCode = value; } }
        string xh;//清单序号（子目编号/152/子目编号）
        string mc;//清单名称（子目名称/203/子目名称）
        string bz;//清单备注
        string biaoDuanGuid;//标段GUID（清单名称文件/153/标段工程量子目编码文件GUID）
        string qingDanNo;//清单编码（子目编号/ 弃用 ）
        string danWeiGCName;//分部分项名称（弃用/201/顶级工程名称）
        string danWeiGCNO;//分部分项编码（弃用/ 228 /工程编号）
        decimal zongheTotalPrice;//综合合价(合价/205/合价 )
        decimal zongheUnitPrice;//综合单价（ 单价 / 204 /单价）
        decimal quantity;//工程数量 （数量 /202/ 数量 ）
        string unit;//计量单位 （ 单位/161/ 计量单价）
        /// <summary>
        /// Stays 0 when GetItems reads a null Row_ID.
        /// </summary>
        int row_ID;
        /// <summary>
        /// The shared context; GetItems hands this same instance to every item it creates.
        /// </summary>
        QingBiaoBase qbBase;

        /// <summary>
        /// No null check here, so a null base only fails later, when GetItems reads qbBase.Db.
        /// </summary>
        public PingBiao_ZB_QingDanBTItem(QingBiaoBase qbBase)
        {
            this.qbBase = qbBase;
        }

        public int Row_ID
        {
            set
            {
                this.row_ID = value;
            }
            get
            {
                return this.row_ID;
            }
        }

        /// <summary>
        /// 子目编号
        /// </summary>
        public string SerialNo
        {
            set
            {
                this.xh = value;
            }
            get
            {
                return this.xh;
            }
        }

        /// <summary>
        /// 清单名称（子目名称）
        /// </summary>
        public string ItemCode
        {
            set
            {
                this.mc = value;
            }
            get { return this.mc; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set
            {
                this.bz = value;
            }
            get
            {
                return this.bz;
            }
        }

        /// <summary>
        /// 标段工程量GUID
        /// </summary>
        public string BiaoDuanGuid
        {
            set
            {
                this.biaoDuanGuid = value;
            }
            get { return this.biaoDuanGuid; }
        }

        /// <summary>
        /// 清单编码
        /// </summary>
        public string QingDanNo
        {
            set
            {
                this.qingDanNo = value;
            }
            get
            {
                return this.qingDanNo;
            }
        }

        /// <summary>
        /// 工程名
        /// </summary>
        public string DanWeiGCName
        {
            set
            {
                this.danWeiGCName = value;
            }
            get
            {
                return this.danWeiGCName;
            }
        }

        /// <summary>
        /// 工程编号
        /// </summary>
        public string ProjectUnitNo
        {
            set
            {
                this.danWeiGCNO = value;
            }
            get
            {
                return this.danWeiGCNO;
            }
        }

        /// <summary>
        /// 综合合价
        /// </summary>
        public decimal ZongheTotalPrice
        {
            set
            {
                
                this.zongheTotalPrice = value;
            }
            get
            {
                return this.zongheTotalPrice;
            }
        }

        /// <summary>
        /// 综合单价
        /// </summary>
        public decimal ZongheUnitPrice
        {
            set
            {
                this.zongheUnitPrice = value;
            }
            get
            {
                return this.zongheUnitPrice;
            }
        }

        /// <summary>
        /// 工程数量
        /// </summary>
        public decimal Quantity
        {
            set
            {
                this.quantity = value;
            }
            get
            {
                return this.quantity;
            }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit
        {
            set
            {
                this.unit = value;
            }
            get
            {
                return this.unit;
            }
        }

        //根据数据库类型区分sql语句
        public Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanBTItem>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanBTItem>> items = new Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanBTItem>>();
            var db = qbBase.Db;
            // Compares the factory's ToString, which is its full type name unless overridden;
            // every other provider, including other Oracle providers, gets the sql_ variant.
            string ver = db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "sql_WA_GetItems" : "ora_WA_GetItems";
            var dbCommand = db.GetSqlStringCommand(ver);
            // A timeout of 0 lets a large section read wait without limit instead of failing.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);

            using (IDataReader reader = db.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    // ToString turns a DBNull unit code into the empty string, so all such rows
                    // share one group keyed "".
                    string DanWeiCode = reader["DanWeiCode"].ToString();
                    // Looks up or creates the inner dictionary for this unit code, so rows of one
                    // unit collect into the same map in reader order.
                    Dictionary<string, PingBiao_ZB_QingDanBTItem> dwGCItems = null;
                    if (items.ContainsKey(DanWeiCode))
                    {
                        dwGCItems = items[DanWeiCode];
                    }
                    else
                    {
                        dwGCItems = new Dictionary<string, PingBiao_ZB_QingDanBTItem>();
                        items.Add(DanWeiCode, dwGCItems);
                    }

                    // Each new item reuses this instance's base, so items returned can call
                    // GetItems themselves.
                    PingBiao_ZB_QingDanBTItem item = new PingBiao_ZB_QingDanBTItem(this.qbBase);
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    // Each column is checked on its own; a null leaves the default, a null string
                    // or 0.
                    if (!System.Convert.IsDBNull(reader["Row_ID"]))
                    {
                        item.Row_ID = System.Convert.ToInt32(reader["Row_ID"]);
                    }

                    if (!System.Convert.IsDBNull(reader["Xh"]))
                    {
                        item.SerialNo = System.Convert.ToString(reader["Xh"]);
                    }

                    if (!System.Convert.IsDBNull(reader["Mc"]))
                    {
                        item.ItemCode = System.Convert.ToString(reader["Mc"]);
                    }

                    // Converted only when ComFunction.IsDBNullOrEmpty returns true for the value;
                    // the ternary maps text "" to "0", so "" gives 0m and "12.50" gives 12.50m,
                    // parsed with the current culture. Otherwise the price stays 0.
                    if (ComFunction.IsDBNullOrEmpty(reader["ZongheTotalPrice"]))
                    {
                        item.ZongheTotalPrice = System.Convert.ToDecimal(reader["ZongheTotalPrice"].ToString() == "" ? "0" : reader["ZongheTotalPrice"].ToString());
                    }

                    // Same rule as the total price: "" becomes 0m, other text is parsed by
                    // Convert.ToDecimal.
                    if (ComFunction.IsDBNullOrEmpty(reader["ZongheUnitPrice"]))
                    {
                        item.ZongheUnitPrice = System.Convert.ToDecimal(reader["ZongheUnitPrice"].ToString() == "" ? "0" : reader["ZongheUnitPrice"].ToString());
                    }

                    if (!System.Convert.IsDBNull(reader["Bz"]))
                    {
                        item.Remark = System.Convert.ToString(reader["Bz"]);
                    }

                    // ProjectUnitNo and, just below, DanWeiGCName both come from DanWeiCode, so
                    // name and number hold the same text.
                    if (!System.Convert.IsDBNull(reader["DanWeiCode"]))
                    {
                        item.ProjectUnitNo = System.Convert.ToString(reader["DanWeiCode"]);
                    }

                    if (!System.Convert.IsDBNull(reader["DanWeiCode"]))
                    {
                        item.DanWeiGCName = System.Convert.ToString(reader["DanWeiCode"]);
                    }

                    // Quantity follows the same conversion rule as the two prices.
                    if (ComFunction.IsDBNullOrEmpty(reader["Quantity"]))
                    {
                        item.Quantity = System.Convert.ToDecimal(reader["Quantity"].ToString() == "" ? "0" : reader["Quantity"].ToString());
                    }

                    if (!System.Convert.IsDBNull(reader["Unit"]))
                    {
                        item.Unit = System.Convert.ToString(reader["Unit"]);
                    }

                    // Add throws on a duplicate SerialNo or a null one (no Xh); the empty catch
                    // swallows both, so for two rows with Xh "1" under unit "A" only the first is
                    // kept, and rows without Xh are dropped.
                    try
                    {
                        dwGCItems.Add(item.SerialNo, item);
                    }
                    catch { }
                }
            }
            // With no rows the outer dictionary comes back empty, never null.
            return items;
        }

    }
}
