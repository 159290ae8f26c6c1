// Stand-ins for the hidden constants that part 005's Sense5 reads (Const, ConstString, ConstValue). The real
// values are not in this repository: each one here decodes nothing and is "".
namespace Alvorio.QB.Biz
{
    public static class Const
    {
        public static readonly string LNCODE = string.Empty;
    }

    public static class ConstString
    {
        public static readonly string CONSTANT_STR_A_9A0E1388 = string.Empty;
        public static readonly string CONSTANT_STR_A_F30AE6F3 = string.Empty;
        public static readonly string CONSTANT_STR_A_2356A64C = string.Empty;
        public static readonly string CONSTANT_STR_A_86D7CDCB = string.Empty;
        public static readonly string CONSTANT_STR_A_7714E820 = string.Empty;
        public static readonly string CONSTANT_STR_A_759E42AF = string.Empty;
        public static readonly string CONSTANT_STR_A_7489DB09 = string.Empty;
        // Keys of the start and end time in the runtime's licence information (Sense5.IsVipDateOk).
        public static readonly string CONST_STR_SENSE5_START_TIME = string.Empty;
        public static readonly string CONST_STR_SENSE5_END_TIME = string.Empty;
    }

    public static class ConstValue
    {
        public static readonly string CONSTANT_STR_A_B2D4F8EC = string.Empty;
        public static readonly string CONSTANT_STR_A_74A2632F = string.Empty;
        public static readonly string CONSTANT_STR_A_80A750C9 = string.Empty;
        public static readonly string CONSTANT_STR_A_762FBBC6 = string.Empty;
        public static readonly string CONSTANT_STR_A_0491837C = string.Empty;
        public static readonly string CONST_STR_SENSE5_NOTMACH = string.Empty;
        public static readonly string CONST_STR_SENSE5_NOTFIND = string.Empty;
    }
}
