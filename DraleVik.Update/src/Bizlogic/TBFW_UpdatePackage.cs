/*
 * Data contract for one update package record, holding identity, version, download location,
 * checksum, size and several string flags as public fields.
 */
namespace DraleVik.Update.Bizlogic
{
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// The empty namespace keeps serialized element names unqualified. The Order values fix the
    /// sequence in which DataContractSerializer writes elements and expects to read them.
    /// </summary>
    [DataContract(Namespace="")]
    [Serializable]
    public class TBFW_UpdatePackage
    {
        [DataMember(Order = 1)]
        public string BelongXiaQuCode;

        [DataMember(Order = 2)]
        public string OperateUserName;

        /// <summary>
        /// OperateDate, Size and UpdateDate are nullable, so a record may leave them empty.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime? OperateDate;

        [DataMember(Order = 4)]
        public int Row_ID;

        [DataMember(Order = 5)]
        public string YearFlag;

        [DataMember(Order = 6)]
        public string RowGuid;

        [DataMember(Order = 7)]
        public string Operator;

        [DataMember(Order = 8)]
        public string MD5;

        [DataMember(Order = 9)]
        public string Remark;

        [DataMember(Order = 10)]
        public string IsImportant;

        [DataMember(Order = 11)]
        public string Path;

        [DataMember(Order = 12)]
        public int? Size;

        [DataMember(Order = 13)]
        public string Version;

        [DataMember(Order = 14)]
        public DateTime? UpdateDate;

        [DataMember(Order = 15)]
        public string Content;

        [DataMember(Order = 16)]
        public string IsQiYong;

        [DataMember(Order = 17)]
        public string IsMust;

        [DataMember(Order = 17)]
        public string Url;
        /// <summary>
        /// This public parameterless constructor lets serializers such as XmlSerializer create an
        /// instance before they fill its fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TBFW_UpdatePackage()
        {
        }

    }
}
