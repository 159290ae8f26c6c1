/*
 * Defines four enums and, for each, a static method that turns a member into a string by switching
 * on the member's integer value. The methods share no state and can be called in any order. Each
 * method starts with an empty result, sets it in the matching case and returns it, so a value with
 * no case yields the empty string. That includes an integer cast to the enum type with no member
 * behind it. For 地区 the string is a separate label that often differs from the member name; for
 * 工程类型 and 文件类型 it repeats the name; for 标段类型 it drops the trailing 类.
 */
using System;

namespace Alvorio.XSDHelper.Bizlogic
{
    /// <summary>
    /// Holds only nested enums and static methods, with no fields. The enums are reached as
    /// ClsEnum.地区 and so on, and nothing needs to be created or initialised before the methods are
    /// called.
    /// </summary>
    public class ClsEnum
    {
        /// <summary>
        /// 地区
        /// </summary>
        public enum 地区
        {
            /// <summary>
            /// The only negative member. GetDiQU has no case for -1, so passing 不校验 returns the
            /// empty result. Its presence does not affect how any other member is matched.
            /// </summary>
            不校验 = -1,
            /// <summary>
            /// Zero is the default value of the enum, so an unassigned field or array slot of type
            /// 地区 holds 标准版. GetDiQU maps it to "BZB" rather than to the empty result.
            /// </summary>
            标准版 = 0,
            江苏省 = 1,
            辽宁省 = 2,
            江西省 = 3,
            海南 = 4,
            /// <summary>
            /// The numbering skips 5, between 海南 = 4 and 苏州 = 6. No member has 5, so (地区)5 is a
            /// legal value that GetDiQU sends to its default case.
            /// </summary>
            苏州 = 6,
            /// <summary>
            /// The numbering also skips 7 here, between 苏州 = 6 and 瑞安 = 8. As with 5, an integer 7
            /// cast to 地区 gets the empty result.
            /// </summary>
            瑞安 = 8,
            绍兴 = 9,
            广西 = 10,
            湖南 = 11,
            内蒙古 = 12,
            福建 = 13,
            贵州 = 14,
            山东 = 15,
            四川 = 16,
            湖北 = 17,
            张家港 = 18,
            万州 = 19,
            重庆 = 20,
            合肥 = 21,
            平阳 = 22,
            乐清 = 23,
            安徽省标 = 24,
            淳安 = 25,
            昆山水利 = 26,
            长兴 = 27,
            陕西 = 28,
            全国海关 = 29,
            河南 = 30,
            河北 = 31,
            南京货物 = 32,
            安吉 = 33,
            内蒙古省标 = 34,
            广州 = 35,
            佛山 = 36,
            /// <summary>
            /// 37 is skipped between 佛山 = 36 and 呼和浩特 = 38. Apart from 5, 7 and 37, the values from
            /// 0 to 282 are each used by exactly one member.
            /// </summary>
            呼和浩特 = 38,
            雨润 = 39,
            马鞍山 = 40,
            合肥控制 = 41,
            青海 = 42,
            e路阳光 = 43,
            新疆 = 44,
            余杭 = 45,
            临沂控制 = 46,
            /// <summary>
            /// GetDiQU maps 四川2013 (47) to "四川_房建_V30", while plain 四川 (16) maps to "四川_房建_V40".
            /// The label comes from the case, not from any text in the member name.
            /// </summary>
            四川2013 = 47,
            重庆2013 = 48,
            遵义 = 49,
            吉林 = 50,
            江西省21 = 51,
            广西2013 = 52,
            湖北2013 = 53,
            长兴2013 = 54,
            绍兴2013 = 55,
            瑞安2013 = 56,
            平阳2013 = 57,
            乐清2013 = 58,
            河南2013 = 59,
            中国电信 = 60,
            宜昌2013 = 61,
            广东2013 = 62,
            池州 = 63,
            浙江2013 = 64,
            江苏2013 = 65,
            e路阳光2013 = 66,
            贵州2013 = 67,
            安吉2013 = 68,
            山东20 = 69,
            苏州2013 = 70,
            南京货物2013 = 71,
            海南2013 = 72,
            吉林11 = 73,
            /// <summary>
            /// 江西省30 (74) and 江西省32 (90) both map to "江西_房建_V3.2" in GetDiQU. A label therefore
            /// does not identify a single member, and mapping labels back to members would need to
            /// pick one of them.
            /// </summary>
            江西省30 = 74,
            杭州2013 = 75,
            舟山2013=76,
            黄山 = 77,
            四川201330 = 78,
            湖南2014 = 79,
            江西水利2015 = 80,
            余杭2013 = 81,
            新疆金润=82,
            鄂尔多斯 = 83,
            /// <summary>
            /// 甘肃2013 (84) returns "甘肃_房建_V20", the same label that 甘肃20 (172) returns further
            /// down.
            /// </summary>
            甘肃2013 = 84,
            青海2013 = 85,
            遵义全造价 = 86,
            四川其他2013 = 87,
            福建2016 = 88,
            安吉201321 = 89,
            江西省32 = 90,
            江苏31 = 91,
            合肥11 = 92,
            广西2016 = 93,
            苏州31 = 94,
            陕西2016 = 95,
            南京货物2016 = 96,
            原简单交通水利 = 97,
            江苏30 = 98,
            /// <summary>
            /// The case list in GetDiQU has no case for 99, so 模拟错误 returns the empty result, just
            /// as 不校验 does.
            /// </summary>
            模拟错误 = 99,
            淳安2013 = 100,
            万州10 = 101,
            神华 = 102,
            遵义全造价31 = 103,
            余杭9 = 104,
            余杭10 = 105,
            芜湖20 = 106,
            肇庆 = 107,
            广东 = 108,
            山东30 = 109,
            辽宁全造价 = 110,
            龙岩 = 111,
            龙岩2016 = 112,
            滁州 = 113,
            丽水 = 114,
            陕西30 = 115,
            贵州21 = 116,
            四川全造价 = 117,
            新疆13 = 118,
            宣城 = 119,
            鄂尔多斯15 = 120,
            宁夏 = 121,
            潍坊全造价 = 122,
            铜陵 = 123,
            青海12 = 124,
            锡林郭勒 = 125,
            广西全造价 = 126,
            湖南全造价 = 127,
            山西 = 128,
            内蒙古20 = 129,
            新疆14 = 130,
            河南20 = 131,
            湖州 = 132,
            青海省接口10 = 133,
            山东31 = 134,
            克州 = 135,
            中国石化 = 136,
            吉林20 = 137,
            /// <summary>
            /// 新疆20 (138) and 新疆自治区20 (177) both map to "新疆_房建_V20". Changing that string in one
            /// case leaves the other case unchanged.
            /// </summary>
            新疆20 = 138,
            宁夏10 = 139,
            福建2017 = 140,
            黑龙江 = 141,
            遵义40 = 142,  
            贵州22 = 143,
            守正 = 144,  
            辽宁全造价50 = 145,
            福建201711 = 146,
            安徽省新定额不公开10=147,
            江西省33 = 148,
            赤峰10 = 149,
            南京货物资审 = 150,
            重庆321 = 151,
            新疆131 = 152,
            新疆141 = 153,
            新疆自治区40=154,
            咸宁11 = 155,
            福建201712 = 156,
            宜昌2018 = 157,
            湖北2018 = 158,
            重庆322 = 159,
            福建201720 = 160,
            中国石化国标 = 161,
            甘肃40 = 162,
            安徽省接口 = 163,
            赤峰20 = 164,
            非宜昌湖北省2018 = 165,
            山西11 = 166,
            黑龙江30 = 167,
            四川泸州=168,
            肇庆20 =169,
            河北10=170,
            鄂尔多斯20=171,
            甘肃20 = 172,
            蚌埠 = 173,
            义乌 = 174,
            包头30 = 175,
            宜昌水利 = 176,
            新疆自治区20 = 177,
            新疆水利=178,
            /// <summary>
            /// From 179 onward the member names take the form region_scope_kind_version. Each of
            /// these members gets a GetDiQU label identical to its own name, except 上海112016, whose
            /// label inserts a hyphen.
            /// </summary>
            浙江_省标_水利_V12=179,	
            江苏_省标_房建_V32=180,
            江苏_南京_房建_V32=181,		
            江苏_苏州_房建_V32=182,
            浙江_省标_房建_V20=183,
            浙江_长兴_房建_V30=184,
            浙江_绍兴_房建_V30=185,
            浙江_安吉_房建_V30=186,
            浙江_瑞安_房建_V30=187,
            浙江_淳安_房建_V30=188,
            浙江_乐清_房建_V30=189,
            浙江_平阳_房建_V30=190,
            浙江_余杭_房建_V11=191,
            浙江_余杭_房建_V12=192,
            山东_省标_水利_V20=193,
            新疆_省标_水利_V11 = 194,
            福建_省标_房建_V201721 = 195,
            浙江_丽水_房建_V20 = 196,
            山东_省标_房建_V41 = 197,
            浙江_义乌_房建_V20 = 198,
            安徽_黄山_房建_V11 = 199,
            守正_V32 = 200,            
            中国石化货物 = 201,
            守正_V40 = 202,
            吉林_省标_房建_V30 = 203,
            安徽_省标_水利_V20 = 204,
            广东_省标_房建_V20 = 205,
            四川_泸州_地灾_V10 = 206,
            重庆_省标_水利_V11=207,
            浙江_嘉兴_房建_V20 = 208,
            重庆_省标_国土_V10 = 209,
            标准版_水利_V30 = 210,
            中国石化物资 = 211,
            湖南_省标_房建_V11=212,
            重庆_省标_交通_V31=213,
            守正电力 = 214,
            浙江_苍南_水利 = 215,
            江苏_省标_水利_V10=216,
            安徽_芜湖_水利_V30=217,
            /// <summary>
            /// GetDiQU maps this member to "上海11-2016", with a hyphen the member name cannot
            /// contain. It is the one member from 179 upward whose label is not its own name.
            /// </summary>
            福建_省标_房建_V201722 = 218,
            贵州_省标_房建_V23=219,
            广西_省标_房建_V10=220,
            安徽_芜湖_公路_V10=221,
            青海_省标_房建_V20 = 222,
            山东_省标_房建_V32=223,
            河北_省标_房建_V11=224,
            山东_省标_房建_新接口=225,
            广西_省标_水利_V31=226,
            宁夏_省标_水利_V30=227,
            肇庆20清标工具用=228,
            上海112016=229,
            湖南_省标_房建_V12=230,
            浙江_淳安_房建_V31=231,
            浙江_杭州_房建_18=232,
            中国海油=233,
            湖北_省标_房建_V13=234,  
            湖北_宜昌_房建_V13=235,
            湖北_非宜昌_房建_V13=236,        
            上海_宝华_房建_12=237,
            上海_宝华_冶金_10 = 238,
            上海_宝华_房建_32 = 239,
            上海_宝华_房建_112016 = 240,
            江西_省标_交通_V赣30=241,
            江西_省标_房建_V34 = 242,
            辽宁_省标_房建_V51=243,     
            浙江_杭州_水利_V24=244,
            浙江_杭州_交通 = 245,
            湖南_省标_交通_V30=246,
            宁夏_省标_交通 = 247,
            河北_省标_房建_V20 = 248,
            黑龙江_省标_房建_V40 = 249,
            广西_省标_水利_V32=250,
            广西_省标_房建_V11 = 251,
            宁夏_省标_房建_V20 = 252,
            新疆自治区_省标_房建_V21 = 253,
            淳安_省标_房建_V40 = 254,
            吉林_省标_房建_V31 = 255,
            山东_省标_房建_V42 = 256,
            广西_省标_水利_V33 = 257,
            山东_日照_房建_V42 = 258,
            宁夏_省标_水利_V31 = 259,
            贵州_省标_房建_V22 = 260,
            山西_太钢_冶金_V10 = 261,
            广东_深圳_房建_V30 = 262,
            四川_眉山_房建_V30 = 263,
            新疆自治区_省标_房建_V22 = 264,
            河北_省标_房建_V12 = 265,
            河北_省标_房建_V21 = 266,
            江苏_张家港_房建_V32 = 267,
            张家港公共资源 = 268,
            河南_省标_房建_V21=269,
            安徽_省标_公路_V11=270,
            新疆_伊犁_公路_V31=271,
            陕西_省标_房建_V31=272,
            安徽_池州_水利=273,
            安徽_池州_公路=274,
            江苏控制价_省标_房建_V32=275,
            广西投标质量管理系统_省标_房建 = 276,
            黑龙江_省标_水利_V30=277,
            湖南_省标_房建_V18=278,
            山东_省标_水利_V31=279,
            浙江_新昌_水利_V24=280,
            黑龙江_省标_公路_V10=281,
            /// <summary>
            /// The highest value, 282. Any member appended after it needs its own case in GetDiQU;
            /// otherwise GetDiQU returns the empty result for it, because nothing is derived from
            /// the name.
            /// </summary>
            湖南_省标_房建_DE20_V10=282
        }

        /// <summary>
        /// 地区对应的接口版本名称
        /// </summary>
        public static string GetDiQU(地区 enumType)
        {
            // The result starts empty, so a value that matches no case is returned as the empty
            // string even before the default branch runs.
            string o = "";
            // Convert.ToInt32 reads the enum's underlying int. For example, 地区.重庆 becomes 20,
            // which the case (int)地区.重庆 then matches. Values outside the declared members pass
            // through unchanged, so (地区)500 gives 500 and reaches the default branch.
            int e = Convert.ToInt32(enumType);
            // Every case label is a distinct constant; C# rejects a switch with two equal case
            // values. So two members given the same number could not both have a case here.
            switch (e)
            {
                case (int)地区.标准版:
                    o = "BZB";
                    break;
                // Worked example: 地区.江苏省 has value 1, so e = 1, this case matches, o becomes
                // "省标_房建_V30", and break leads to the return. Unlike most labels, this one has no
                // region prefix.
                case (int)地区.江苏省:
                    o = "省标_房建_V30";
                    break;
                case (int)地区.辽宁省:
                    o = "监理_V24";
                    break;
                case (int)地区.江西省:
                    o = "江西省新接口4.0";
                    break;
                case (int)地区.海南:
                    // Some labels are Latin text rather than the member name. A caller comparing
                    // the result with a member name would not find a match for cases like this
                    // one.
                    o = "HaiNan";
                    break;
                case (int)地区.苏州:
                    o = "苏州_V40";
                    break;
                case (int)地区.瑞安:
                    o = "瑞安_V30";
                    break;
                case (int)地区.绍兴:
                    o = "绍兴_V30";
                    break;
                case (int)地区.广西:
                    o = "广西_V32";
                    break;
                case (int)地区.湖南:
                    o = "湖南_房建_V30";
                    break;
                case (int)地区.内蒙古:
                    o = "内蒙古_房建_V32";
                    break;
                case (int)地区.福建:
                    o = "福建2020_房建_V40";
                    break;
                case (int)地区.贵州:
                    o = "贵州_房建_V30";
                    break;
                case (int)地区.山东:
                    o = "山东_房建_V40";
                    break;
                case (int)地区.四川:
                    o = "四川_房建_V40";
                    break;
                case (int)地区.湖北:
                    o = "湖北_房建_V30";
                    break;
                case (int)地区.张家港:
                    o = "张家港_V30";
                    break;
                case (int)地区.万州:
                    // Here the label is the member name unchanged. Many earlier cases follow this
                    // pattern, but many others do not, so each case has to be read on its own.
                    o = "万州";
                    break;
                case (int)地区.重庆:
                    o = "重庆_V30";
                    break;
                case (int)地区.合肥:
                    o = "AuditRules-9.1";
                    break;
                case (int)地区.平阳:
                    o = "平阳_V30";
                    break;
                case (int)地区.乐清:
                    o = "乐清_V30";
                    break;
                case (int)地区.安徽省标:
                    o = "安徽_V42-房建";
                    break;
                case (int)地区.淳安:
                    o = "淳安_V30";
                    break;
                case (int)地区.昆山水利:
                    o = "昆山水利";
                    break;
                case (int)地区.长兴:
                    o = "长兴_V30";
                    break;
                case (int)地区.陕西:
                    o = "陕西省建设工程06版-V34";
                    break;
                case (int)地区.全国海关:
                    o = "标依软件_海关专版_V1.20";
                    break;
                case (int)地区.河南:
                    o = "河南省建设工程工程量清单计价软件水利专版v1.4.1";
                    break;
                case (int)地区.河北:
                    o = "河北_张家口_房建_V20";
                    break;
                case (int)地区.南京货物:
                    o = "南京货物_V32";
                    break;
                case (int)地区.安吉:
                    o = "安吉_V30";
                    break;
                case (int)地区.内蒙古省标:
                    o = "内蒙古_招标文件7.0";
                    break;
                case (int)地区.广州:
                    o = "广州_房建_V20";
                    break;
                case (int)地区.佛山:
                    o = "佛山_房建_V10";
                    break;
                case (int)地区.呼和浩特:
                    o = "呼和浩特_V20";
                    break;
                case (int)地区.雨润:
                    o = "雨润";
                    break;
                case (int)地区.马鞍山:
                    o = "马鞍山_V32";
                    break;
                case (int)地区.合肥控制:
                    o = "合肥控制";
                    break;
                case (int)地区.青海:
                    o = "青海_V20_房建";
                    break;
                case (int)地区.e路阳光:
                    o = "e路阳光_V20";
                    break;
                case (int)地区.新疆:
                    o = "新疆_V40_房建";
                    break;
                case (int)地区.余杭:
                    o = "余杭_V30";
                    break;
                case (int)地区.临沂控制:
                    o = "临沂控制";
                    break;
                case (int)地区.四川2013:
                    // Together with 四川 above, this shows that two members with the same region
                    // prefix can get different version labels.
                    o = "四川_房建_V30";
                    break;
                case (int)地区.重庆2013:
                    o = "重庆_房建_V24";
                    break;
                case (int)地区.遵义:
                    o = "遵义";
                    break;
                case (int)地区.吉林:
                    o = "吉林_V30";
                    break;
                case (int)地区.江西省21:
                    o = "江西_房建_V21";
                    break;
                case (int)地区.广西2013:
                    o = "广西_房建_V22";
                    break;
                case (int)地区.湖北2013:
                    o = "HuBei2013+";
                    break;
                case (int)地区.长兴2013:
                    o = "长兴_V20";
                    break;
                case (int)地区.绍兴2013:
                    o = "绍兴_V20";
                    break;
                case (int)地区.瑞安2013:
                    o = "瑞安_V20";
                    break;
                case (int)地区.平阳2013:
                    o = "平阳_V20";
                    break;
                case (int)地区.乐清2013:
                    o = "乐清_V20";
                    break;
                case (int)地区.河南2013:
                    o = "河南_房建_V11";
                    break;
                case (int)地区.中国电信:
                    o = "中国电信";
                    break;
                case (int)地区.宜昌2013:
                    o = "宜昌2013";
                    break;
                case (int)地区.广东2013:
                    o = "GD13";
                    break;
                case (int)地区.池州:
                    o = "池州_房建_V20";
                    break;
                case (int)地区.浙江2013:
                    o = "浙江_房建_2013";
                    break;
                case (int)地区.江苏2013:
                    o = "江苏_房建_V11";
                    break;
                case (int)地区.e路阳光2013:
                    o = "e路2013";
                    break;
                case (int)地区.贵州2013:
                    o = "贵州_房建_V20";
                    break;
                case (int)地区.安吉2013:
                    o = "安吉_V20";
                    break;
                case (int)地区.山东20:
                    o = "山东省建设工程量清单计价软件基础信息库V3.1.0";
                    break;
                case (int)地区.苏州2013:
                    o = "苏州_V30";
                    break;
                case (int)地区.南京货物2013:
                    o = "南京货物_V30";
                    break;
                case (int)地区.海南2013:
                    o = "海南_房建_V11";
                    break;
                case (int)地区.吉林11:
                    o = "吉林_房建_20190904";
                    break;
                case (int)地区.江西省30:
                    // Same label as 江西省32 below. Both cases assign "江西_房建_V3.2".
                    o = "江西_房建_V3.2";
                    break;
                case (int)地区.杭州2013:
                    o = "杭州_房建_V23";
                    break;
                case (int)地区.舟山2013:
                    o = "标依6.4";
                    break;
                case (int)地区.黄山:
                    o = "黄山_房建_V10";
                    break;
                case (int)地区.四川201330:
                    o = "四川新房-2013-V3.0.0";
                    break;
                case (int)地区.湖南2014:
                    o = "湖南省建设工程计价软件";
                    break;
                case (int)地区.江西水利2015:
                    o = "江西水利_V20";
                    break;
                case (int)地区.余杭2013:
                    o = "余杭渠道2013";
                    break;
                case (int)地区.新疆金润:
                    o = "金润水利V1.0";
                    break;
                case (int)地区.鄂尔多斯:
                    o = "鄂尔多斯_房建_V21";
                    break;
                case (int)地区.甘肃2013:
                    o = "甘肃_房建_V20";
                    break;
                case (int)地区.青海2013:
                    o = "青海2013";
                    break;
                case (int)地区.遵义全造价:
                    o = "遵义_全省全造价_V3.2";
                    break;
                case (int)地区.四川其他2013:
                    o = "四川其他渠道_V30";
                    break;
                // C# matches every case label no matter where default sits, so the cases below
                // this branch are still reached. For example, 福建2016 (88) goes to its own case
                // below rather than here. This branch catches -1, 5, 7, 37, 99 and any value
                // outside the declared range.
                default:
                    o = "";
                    break;
                // 福建2016 is value 88, and its case sits after the default branch. The switch still
                // picks this case for 88 and sets "福建_房建_V20+".
                case (int)地区.福建2016:
                    o = "福建_房建_V20+";
                    break;
                case (int)地区.安吉201321:
                    o = "安吉201321";
                    break;
                case (int)地区.江西省32:
                    // Same label as 江西省30 above. Callers that go from label back to member cannot
                    // tell 74 and 90 apart.
                    o = "江西_房建_V3.2";
                    break;
                case (int)地区.江苏31:
                    o = "江苏_房建_V31";
                    break;
                case (int)地区.合肥11:
                    o = "合肥_V30";
                    break;
                case (int)地区.广西2016:
                    o = "广西_房建_V20";
                    break;
                case (int)地区.苏州31:
                    o = "苏州_V31";
                    break;
                case (int)地区.陕西2016:
                    o = "陕西_V31";
                    break;
                case (int)地区.南京货物2016:
                    o = "南京货物_V31";
                    break;
                case (int)地区.原简单交通水利:
                    o = "原简单交通水利";
                    break;
                case (int)地区.江苏30:
                    o = "江苏_房建_V30";
                    break;
                case (int)地区.淳安2013:
                    o = "淳安2013";
                    break;
                case (int)地区.万州10:
                    o = "万州_V10";
                    break;
                case (int)地区.神华:
                    o = "神华";
                    break;
                case (int)地区.遵义全造价31:
                    o = "遵义全造价31";
                    break;
                case (int)地区.余杭9:
                    o = "余杭_房建_V09";
                    break;
                case (int)地区.余杭10:
                    o = "余杭_房建_V10";
                    break;
                case (int)地区.芜湖20:
                    o = "芜湖_房建_V20";
                    break;
                case (int)地区.肇庆:
                    o = "肇庆_房建_V10";
                    break;
                case (int)地区.广东:
                    o = "广东省模板_V30";
                    break;
                case (int)地区.山东30:
                    o = "山东_房建_V30";
                    break;
                case (int)地区.辽宁全造价:
                    o = "辽宁_全省全造价_V3";
                    break;
                case (int)地区.龙岩:
                    o = "龙岩_V20";
                    break;
                case (int)地区.龙岩2016:
                    o = "龙岩2016";
                    break;
                case (int)地区.滁州:
                    o = "滁州_房建_V10";
                    break;
                case (int)地区.丽水:
                    o = "丽水_房建_V20";
                    break;
                case (int)地区.陕西30:
                    o = "陕西_房建_V30";
                    break;
                case (int)地区.贵州21:
                    o = "贵州_房建_V21";
                    break;
                case (int)地区.四川全造价:
                    o = "四川_全省全造价_V1.0";
                    break;
                case (int)地区.新疆13:
                    o = "新疆_房建_V13";
                    break;
                case (int)地区.宣城:
                    o = "宣城_房建_V30";
                    break;
                case (int)地区.鄂尔多斯15:
                    o = "鄂尔多斯_房建_V15";
                    break;
                case (int)地区.宁夏:
                    o = "宁夏_房建_V10";
                    break;
                case (int)地区.潍坊全造价:
                    o = "潍坊_全省全造价_V3.0";
                    break;
                case (int)地区.铜陵:
                    o = "铜陵_房建_V30";
                    break;
                case (int)地区.青海12:
                    o = "青海_房建_V12";
                    break;
                case (int)地区.锡林郭勒:
                    o = "锡林郭勒_V20";
                    break;
                case (int)地区.广西全造价:
                    o = "广西_全省全造价_V30";
                    break;
                case (int)地区.湖南全造价:
                    o = "湖南_全省全造价_V10";
                    break;
                case (int)地区.山西:
                    o = "山西筑信达清单计价软件_V11.5";
                    break;
                case (int)地区.内蒙古20:
                    o = "内蒙古_房建_V20";
                    break;
                case (int)地区.新疆14:
                    o = "新疆_房建_V14";
                    break;
                case (int)地区.河南20:
                    o = "河南_房建_V20";
                    break;
                case (int)地区.湖州:
                    o = "湖州_房建_V20";
                    break;
                case (int)地区.青海省接口10:
                    o = "青海_房建_V10";
                    break;
                case (int)地区.山东31:
                    o = "山东_房建_V31";
                    break;
                case (int)地区.克州:
                    o = "克州";
                    break;
                case (int)地区.中国石化:
                    o = "CNPC";
                    break;
                case (int)地区.吉林20:
                    o = "吉林_房建_V20";
                    break;
                case (int)地区.新疆20:
                    o = "新疆_房建_V20";
                    break;
                case (int)地区.宁夏10:
                    // Labels are fixed per case and not built from the member name. 宁夏10 (139)
                    // gets "宁夏_房建_V20", while 宁夏 (121) gets "宁夏_房建_V10".
                    o = "宁夏_房建_V20";
                    break;
                case (int)地区.福建2017:
                    o = "福建2020_房建_V17";
                    break;
                case (int)地区.黑龙江:
                    o = "黑龙江新接口4.0";
                    break;
                case (int)地区.遵义40:
                    o = "遵义_全省全造价_V4.0";
                    break;
                case (int)地区.贵州22:
                    o = "贵州_房建_V22";
                    break;
                case (int)地区.守正:
                    o = "守正0层";
                    break;
                case (int)地区.辽宁全造价50:
                    o = "辽宁全造价50";
                    break;
                case (int)地区.福建201711:
                    o = "福建201711";
                    break;
                case (int)地区.安徽省新定额不公开10:
                    o = "安徽_房建_V10";
                    break;
                case (int)地区.江西省33:
                    o = "江西-房建-V33";
                    break;
                case (int)地区.赤峰10:
                    o = "赤峰-房建-V10";
                    break;
                case (int)地区.南京货物资审:
                    o = "南京货物资审";
                    break;
                case (int)地区.重庆321:
                    // 重庆321 (151) yields "重庆_房建_V30", the same label as 重庆 (20) above. Here too,
                    // two members map to one label.
                    o = "重庆_房建_V30";
                    break;
                case (int)地区.新疆131:
                    o = "新疆_房建_V13.1";
                    break;
                case (int)地区.新疆141:
                    o = "新疆_房建_V14.1";
                    break;
                case (int)地区.新疆自治区40:
                    o = "新疆-房建-V40";
                    break;
                case (int)地区.咸宁11:
                    o = "咸宁-房建-V1.1";
                    break;
                case (int)地区.福建201712:
                    o = "福建-201712";
                    break;
                case (int)地区.宜昌2018:
                    o = "宜昌-房建-V2018";
                    break;
                case (int)地区.湖北2018:
                    o = "湖北-房建-V2018";
                    break;
                case (int)地区.重庆322:
                    o = "重庆_房建_V32";
                    break;
                case (int)地区.福建201720:
                    o = "福建-201720";
                    break;
                case (int)地区.中国石化国标:
                    o = "中国石化国标";
                    break;
                case (int)地区.甘肃40:
                    o = "甘肃_房建_V40";
                    break;
                case (int)地区.安徽省接口:
                    o = "安徽_房建_V40";
                    break;
                case (int)地区.赤峰20:
                    o = "赤峰_房建_V20";
                    break;
                case (int)地区.非宜昌湖北省2018:
                    o = "湖北_房建_V2018";
                    break;
                case (int)地区.山西11:
                    o = "山西_房建_V11";
                    break;
                case (int)地区.黑龙江30:
                    o = "黑龙江_房建_V30";
                    break;
                case (int)地区.四川泸州:
                    o = "四川_泸州_房建_V10";
                    break;
                case (int)地区.肇庆20:
                    o = "肇庆_房建_V20";
                    break;
                case (int)地区.河北10:
                    o = "河北_张家口_房建_V10";
                    break;
                case (int)地区.鄂尔多斯20:
                    o = "鄂尔多斯_房建_V20";
                    break;
                case (int)地区.甘肃20:
                    // 甘肃20 (172) repeats the label of 甘肃2013 (84). Because of that duplication, a
                    // label cannot tell the two members apart.
                    o = "甘肃_房建_V20";
                    break;
                case (int)地区.蚌埠:
                    o = "蚌埠_房建_V10";
                    break;
                case (int)地区.义乌:
                    o = "义乌_房建_V10";
                    break;
                case (int)地区.包头30:
                    o = "包头_房建_V30";
                    break;
                case (int)地区.宜昌水利:
                    o = "宜昌_水利_V30";
                    break;
                case (int)地区.新疆自治区20:
                    // 新疆自治区20 (177) repeats the label of 新疆20 (138), "新疆_房建_V20".
                    o = "新疆_房建_V20";
                    break;
                case (int)地区.新疆水利:
                    o = "新疆_水利_V10";
                    break;
                case (int)地区.浙江_省标_水利_V12:
                    // From this case on, each label is written out to match the member name.
                    // Renaming such a member does not change what this method returns; the string
                    // literal has to be changed separately.
                    o = "浙江_省标_水利_V12";
                    break;
                case (int)地区.江苏_省标_房建_V32:
                    o = "江苏_省标_房建_V32";
                    break;
                case (int)地区.江苏_南京_房建_V32:
                    o = "江苏_南京_房建_V32";
                    break;
                case (int)地区.江苏_苏州_房建_V32:
                    o = "江苏_苏州_房建_V32";
                    break;
                case (int)地区.浙江_省标_房建_V20:
                    o = "浙江_省标_房建_V20"; 
                    break;
                case (int)地区.浙江_长兴_房建_V30:
                    o = "浙江_长兴_房建_V30";
                    break;
                case (int)地区.浙江_绍兴_房建_V30:
                    o = "浙江_绍兴_房建_V30";
                    break;
                case (int)地区.浙江_安吉_房建_V30:
                    o = "浙江_安吉_房建_V30";
                    break;
                case (int)地区.浙江_瑞安_房建_V30:
                    o = "浙江_瑞安_房建_V30";
                    break;
                case (int)地区.浙江_淳安_房建_V30:
                    o = "浙江_淳安_房建_V30";
                    break;
                case (int)地区.浙江_乐清_房建_V30:
                    o = "浙江_乐清_房建_V30";
                    break;
                case (int)地区.浙江_平阳_房建_V30:
                    o = "浙江_平阳_房建_V30";
                    break;
                case (int)地区.浙江_余杭_房建_V11:
                    o = "浙江_余杭_房建_V11";
                    break;
                case (int)地区.浙江_余杭_房建_V12:
                    o = "浙江_余杭_房建_V12";
                    break;
                case (int)地区.山东_省标_水利_V20:
                    o = "山东_省标_水利_V20";
                    break;
                case (int)地区.新疆_省标_水利_V11:
                    o = "新疆_省标_水利_V11";
                    break;
                case (int)地区.福建_省标_房建_V201721:
                    o = "福建_省标_房建_V201721";
                    break;
                case (int)地区.浙江_丽水_房建_V20:
                    o = "浙江_丽水_房建_V20";
                    break;
                case (int)地区.山东_省标_房建_V41:
                    o = "山东_省标_房建_V41";
                    break;
                case (int)地区.浙江_义乌_房建_V20:
                    o = "浙江_义乌_房建_V20";
                    break;
                case (int)地区.安徽_黄山_房建_V11:
                    o = "安徽_黄山_房建_V11";
                    break;
                case (int)地区.守正_V32:
                    o = "守正_V32";
                    break;
                case (int)地区.中国石化货物:
                    o = "中国石化货物";
                    break;
                case (int)地区.守正_V40:
                    o = "守正_V40";
                    break;
                case (int)地区.吉林_省标_房建_V30:
                    o = "吉林_省标_房建_V30";
                    break;
                case (int)地区.安徽_省标_水利_V20:
                    o = "安徽_省标_水利_V20";
                    break;
                case (int)地区.广东_省标_房建_V20:
                    o = "广东_省标_房建_V20";
                    break;
                case (int)地区.四川_泸州_地灾_V10:
                    o = "四川_泸州_地灾_V10";
                    break;
                case (int)地区.重庆_省标_水利_V11:
                    o = "重庆_省标_水利_V11";
                    break;
                case (int)地区.浙江_嘉兴_房建_V20:
                    o = "浙江_嘉兴_房建_V20";
                    break;
                case (int)地区.重庆_省标_国土_V10:
                    o = "重庆_省标_国土_V10";
                    break;
                case (int)地区.标准版_水利_V30:
                    o = "标准版_水利_V30";
                    break;
                case (int)地区.中国石化物资:
                    o = "中国石化物资";
                    break;
                case (int)地区.湖南_省标_房建_V11:
                    o = "湖南_省标_房建_V11";
                    break;
                case (int)地区.重庆_省标_交通_V31:
                    o = "重庆_省标_交通_V31";
                    break;
                case (int)地区.守正电力:
                    o = "守正电力";
                    break;
                case (int)地区.浙江_苍南_水利:
                    o = "浙江_苍南_水利";
                    break;
                case (int)地区.江苏_省标_水利_V10:
                    o = "江苏_省标_水利_V10";
                    break;
                case (int)地区.安徽_芜湖_水利_V30:
                    o = "安徽_芜湖_水利_V30";
                    break;
                case (int)地区.福建_省标_房建_V201722:
                    o = "福建_省标_房建_V201722";
                    break;
                case (int)地区.贵州_省标_房建_V23:
                    o = "贵州_省标_房建_V23";
                    break;
                case (int)地区.广西_省标_房建_V10:
                    o = "广西_省标_房建_V10";
                    break;
                case (int)地区.安徽_芜湖_公路_V10:
                    o = "安徽_芜湖_公路_V10";
                    break;
                case (int)地区.青海_省标_房建_V20:
                    o = "青海_省标_房建_V20";
                    break;
                case (int)地区.山东_省标_房建_V32:
                    o = "山东_省标_房建_V32";
                    break;
                case (int)地区.河北_省标_房建_V11:
                    o = "河北_省标_房建_V11";
                    break;
                case (int)地区.山东_省标_房建_新接口:
                    o = "山东_省标_房建_新接口";
                    break;
                case (int)地区.广西_省标_水利_V31:
                    o = "广西_省标_水利_V31";
                    break;
                case (int)地区.宁夏_省标_水利_V30:
                    o = "宁夏_省标_水利_V30";
                    break;
                case (int)地区.肇庆20清标工具用:
                    o = "肇庆20清标工具用";
                    break;
                case (int)地区.上海112016:
                    // The one case from 179 upward whose label differs from the member name. The
                    // hyphen between 11 and 2016 appears only in the returned string.
                    o = "上海11-2016";
                    break;
                case (int)地区.湖南_省标_房建_V12:
                    o = "湖南_省标_房建_V12";
                    break;
                case (int)地区.浙江_淳安_房建_V31:
                    o = "浙江_淳安_房建_V31";
                    break;
                case (int)地区.浙江_杭州_房建_18:
                    o = "浙江_杭州_房建_18";
                    break;
                case (int)地区.中国海油:
                    o = "中国海油";
                    break;
                case (int)地区.湖北_省标_房建_V13:
                    o = "湖北_省标_房建_V13";
                    break;
                case (int)地区.湖北_宜昌_房建_V13:
                    o = "湖北_宜昌_房建_V13";
                    break;
                case (int)地区.湖北_非宜昌_房建_V13:
                    o = "湖北_非宜昌_房建_V13";
                    break;
                case (int)地区.上海_宝华_房建_12:
                    o = "上海_宝华_房建_12";
                    break;
                case (int)地区.上海_宝华_冶金_10:
                    o = "上海_宝华_冶金_10";
                    break;
                case (int)地区.上海_宝华_房建_32:
                    o = "上海_宝华_房建_32";
                    break;
                case (int)地区.上海_宝华_房建_112016:
                    o = "上海_宝华_房建_112016";
                    break;
                case (int)地区.江西_省标_交通_V赣30:
                    o = "江西_省标_交通_V赣30";
                    break;
                case (int)地区.江西_省标_房建_V34:
                    o = "江西_省标_房建_V34";
                    break;
                case (int)地区.辽宁_省标_房建_V51:
                    o = "辽宁_省标_房建_V51";
                    break;
                case (int)地区.浙江_杭州_水利_V24:
                    o = "浙江_杭州_水利_V24";
                    break;
                case (int)地区.浙江_杭州_交通:
                    o = "浙江_杭州_交通";
                    break;
                case (int)地区.湖南_省标_交通_V30:
                    o = "湖南_省标_交通_V30";
                    break;
                case (int)地区.宁夏_省标_交通:
                    o = "宁夏_省标_交通";
                    break;
                case (int)地区.河北_省标_房建_V20:
                    o = "河北_省标_房建_V20";
                    break;
                case (int)地区.黑龙江_省标_房建_V40:
                    o = "黑龙江_省标_房建_V40";
                    break;
                case (int)地区.广西_省标_水利_V32:
                    o = "广西_省标_水利_V32";
                    break;
                case (int)地区.广西_省标_房建_V11:
                    o = "广西_省标_房建_V11";
                    break;
                case (int)地区.宁夏_省标_房建_V20:
                    o = "宁夏_省标_房建_V20";
                    break;
                case (int)地区.新疆自治区_省标_房建_V21:
                    o = "新疆自治区_省标_房建_V21";
                    break;
                case (int)地区.淳安_省标_房建_V40:
                    o = "淳安_省标_房建_V40";
                    break;
                case (int)地区.吉林_省标_房建_V31:
                    o = "吉林_省标_房建_V31";
                    break;
                case (int)地区.山东_省标_房建_V42:
                    o = "山东_省标_房建_V42";
                    break;
                case (int)地区.广西_省标_水利_V33:
                    o = "广西_省标_水利_V33";
                    break;
                case (int)地区.山东_日照_房建_V42:
                    o = "山东_日照_房建_V42";
                    break;
                case (int)地区.宁夏_省标_水利_V31:
                    o = "宁夏_省标_水利_V31";
                    break;
                case (int)地区.贵州_省标_房建_V22:
                    o = "贵州_省标_房建_V22";
                    break;
                case (int)地区.山西_太钢_冶金_V10:
                    o = "山西_太钢_冶金_V10";
                    break;
                case (int)地区.广东_深圳_房建_V30:
                    o = "广东_深圳_房建_V30";
                    break;
                case (int)地区.四川_眉山_房建_V30:
                    o = "四川_眉山_房建_V30";
                    break;
                case (int)地区.新疆自治区_省标_房建_V22:
                    o = "新疆自治区_省标_房建_V22";
                    break;
                case (int)地区.河北_省标_房建_V12:
                    o = "河北_省标_房建_V12";
                    break;
                case (int)地区.河北_省标_房建_V21:
                    o = "河北_省标_房建_V21";
                    break;
                case (int)地区.江苏_张家港_房建_V32:
                    o = "江苏_张家港_房建_V32";
                    break;
                case (int)地区.张家港公共资源:
                    o = "张家港公共资源";
                    break;
                case (int)地区.河南_省标_房建_V21:
                    o = "河南_省标_房建_V21";
                    break;
                case (int)地区.安徽_省标_公路_V11:
                    o = "安徽_省标_公路_V11";
                    break;
                case (int)地区.新疆_伊犁_公路_V31:
                    o = "新疆_伊犁_公路_V31";
                    break;
                case (int)地区.陕西_省标_房建_V31:
                    o = "陕西_省标_房建_V31";
                    break;
                case (int)地区.安徽_池州_水利:
                    o = "安徽_池州_水利";
                    break;
                case (int)地区.安徽_池州_公路:
                    o = "安徽_池州_公路";
                    break;
                case (int)地区.江苏控制价_省标_房建_V32:
                    o = "江苏控制价_省标_房建_V32";
                    break;
                case (int)地区.广西投标质量管理系统_省标_房建:
                    o = "广西投标质量管理系统_省标_房建";
                    break;
                case (int)地区.黑龙江_省标_水利_V30:
                    o = "黑龙江_省标_水利_V30";
                    break;
                case (int)地区.湖南_省标_房建_V18:
                    o = "湖南_省标_房建_V18";
                    break;
                case (int)地区.山东_省标_水利_V31:
                    o = "山东_省标_水利_V31";
                    break;
                case (int)地区.浙江_新昌_水利_V24:
                    o = "浙江_新昌_水利_V24";
                    break;
                case (int)地区.黑龙江_省标_公路_V10:
                    o = "黑龙江_省标_公路_V10";
                    break;
                case (int)地区.湖南_省标_房建_DE20_V10:
                    // This is the final case, for 282. A new 地区 member needs a case added here as
                    // well as a value in the enum; otherwise GetDiQU returns the empty result for
                    // it.
                    o = "湖南_省标_房建_DE20_V10";
                    break;
            }
            // Every path assigns a string literal, so the method returns either a label or the
            // empty string and never null. Callers can test the result for emptiness to spot
            // unmapped values.
            return o;
        }

        /// <summary>
        /// 工程类型
        /// </summary>
        public enum 工程类型
        {
            /// <summary>
            /// The values run from 1 to 8 with no 0. default(工程类型) is 0, which is not a member, so
            /// an unassigned value of this type gets the empty result from GetProjectType.
            /// </summary>
            房屋与市政 = 1, 交通 = 2, 水利 = 3, 政府采购 = 4, 土地整理 = 5, 铁路 = 6, 电力 = 7, 冶金 = 8
        }
        /// <summary>
        /// Returns the member's own name as a string. Unlike enumType.ToString(), which gives the
        /// digits for a value with no member, this method gives the empty string for such a value,
        /// for example (工程类型)9.
        /// </summary>
        public static string GetProjectType(工程类型 enumType)
        {
            // Holds the empty result until a case assigns a name. It is what comes back for 0 and
            // for any value above 8.
            string o = "";
            // The enum's underlying int selects the case; for example, 水利 becomes 3.
            int e = Convert.ToInt32(enumType);
            switch (e)
            {
                // Worked example: 交通 has value 2, so e = 2, the second case below matches, and
                // "交通" is returned.
                case (int)工程类型.房屋与市政:
                    o = "房屋与市政";
                    break;
                case (int)工程类型.交通:
                    o = "交通";
                    break;
                case (int)工程类型.水利:
                    o = "水利";
                    break;
                case (int)工程类型.政府采购:
                    o = "政府采购";
                    break;
                case (int)工程类型.土地整理:
                    o = "土地整理";
                    break;
                case (int)工程类型.铁路:
                    o = "铁路";
                    break;
                case (int)工程类型.电力:
                    o = "电力";
                    break;
                case (int)工程类型.冶金:
                    o = "冶金";
                    break;

                // Reached for 0, for negative values and for anything above 8; the empty string is
                // set again here.
                default:
                    o = "";
                    break;
            }
            // Always a non-null string: one of the eight names or the empty string.
            return o;
        }

        /// <summary>
        /// 文件类型
        /// </summary>
        public enum 文件类型
        {
            /// <summary>
            /// The values run 1 to 6, then jump to 11. No member uses 7 to 10, so those integers
            /// cast to 文件类型 fall to the default case in GetFileType.
            /// </summary>
            招标文件 = 1, 投标文件 = 2, 最高限价文件 = 3, 技术标文件 = 4, 资格预审文件 = 5, 资格预审申请文件 = 6, 招标文件信封 = 11,
            /// <summary>
            /// The declaration continues the explicit numbering, 12 to 17, with no gaps. Each
            /// member's number is written out, so reordering these lines would not change any
            /// value.
            /// </summary>
            答疑文件信封 = 12, 最高限价信封 = 13, 投标文件信封 = 14, 招标清单文件 = 15, 投标清单文件 = 16, 最高限价清单文件 = 17,
            /// <summary>
            /// The numbers continue with 18 to 22. 20 sits between the two 单价分析 members and the 含清单
            /// members, so numeric order does not group members by name.
            /// </summary>
            清单单价分析文件 = 18, 定额单价分析文件 = 19, 资格申请文件信封 = 20, 招标文件含清单 = 21, 最高限价文件含清单 = 22,
            /// <summary>
            /// 23 is the highest value in this enum. GetFileType has a case for each member from 1
            /// to 23, with no gaps other than 7 to 10.
            /// </summary>
            答疑文件含清单 = 23
        }
        /// <summary>
        /// Returns the member's name as a string for each of the nineteen members. A value with no
        /// member, such as 0, 7 to 10, or anything above 23, returns the empty string rather than
        /// the digits that ToString would give.
        /// </summary>
        public static string GetFileType(文件类型 enumType)
        {
            string o = "";
            // Converts the member to its underlying int; for example, 投标清单文件 becomes 16 and
            // matches the case for 16 below.
            int e = Convert.ToInt32(enumType);
            switch (e)
            {
                // Worked example: 招标文件 has value 1, so this first case sets "招标文件" and the method
                // returns it.
                case (int)文件类型.招标文件:
                    o = "招标文件";
                    break;
                case (int)文件类型.投标文件:
                    o = "投标文件";
                    break;
                case (int)文件类型.最高限价文件:
                    o = "最高限价文件";
                    break;
                case (int)文件类型.技术标文件:
                    o = "技术标文件";
                    break;
                case (int)文件类型.资格预审文件:
                    o = "资格预审文件";
                    break;
                case (int)文件类型.资格预审申请文件:
                    o = "资格预审申请文件";
                    break;
                // The first value after the gap is 11. A caller that passes 8 gets the empty
                // result, because no case lies between 6 and 11.
                case (int)文件类型.招标文件信封:
                    o = "招标文件信封";
                    break;
                case (int)文件类型.答疑文件信封:
                    o = "答疑文件信封";
                    break;
                case (int)文件类型.最高限价信封:
                    o = "最高限价信封";
                    break;
                case (int)文件类型.投标文件信封:
                    o = "投标文件信封";
                    break;
                case (int)文件类型.招标清单文件:
                    o = "招标清单文件";
                    break;
                case (int)文件类型.投标清单文件:
                    o = "投标清单文件";
                    break;
                case (int)文件类型.最高限价清单文件:
                    o = "最高限价清单文件";
                    break;
                case (int)文件类型.清单单价分析文件:
                    o = "清单单价分析文件";
                    break;
                case (int)文件类型.定额单价分析文件:
                    o = "定额单价分析文件";
                    break;
                case (int)文件类型.资格申请文件信封:
                    o = "资格申请文件信封";
                    break;
                case (int)文件类型.招标文件含清单:
                    o = "招标文件含清单";
                    break;
                case (int)文件类型.最高限价文件含清单:
                    o = "最高限价文件含清单";
                    break;
                // The highest case, 23. The order of the cases follows the enum's declaration
                // order, but a switch does not depend on that order.
                case (int)文件类型.答疑文件含清单:
                    o = "答疑文件含清单";
                    break;
                // Reached for 0, for 7 to 10, for negative values and for anything above 23; the
                // empty result is set again.
                default:
                    o = "";
                    break;
            }
            return o;
        }

        /// <summary>
        /// 标段类型
        /// </summary>
        public enum 标段类型
        {
            /// <summary>
            /// Only 1 to 3 are defined, so default(标段类型) is 0, which is not a member;
            /// GetBiaoDuanType gives the empty result for it.
            /// </summary>
            工程类 = 1, 服务类 = 2, 货物类 = 3
        }
        /// <summary>
        /// Unlike the other three methods, this one does not return the member name. It returns the
        /// name without its trailing 类, so the result never equals enumType.ToString().
        /// </summary>
        public static string GetBiaoDuanType(标段类型 enumType)
        {
            string o = "";
            // The underlying int selects the case; for example, 货物类 becomes 3.
            int e = Convert.ToInt32(enumType);
            switch (e)
            {
                // Worked example: 工程类 has value 1, so this case matches and returns "工程", which is
                // the member name minus 类.
                case (int)标段类型.工程类:
                    o = "工程";
                    break;
                case (int)标段类型.服务类:
                    o = "服务";
                    break;
                case (int)标段类型.货物类:
                    o = "货物";
                    break;
                // Any value other than 1, 2 or 3, including 0, ends here with the empty result.
                default:
                    o = "";
                    break;
            }
            // Returns one of three two-character strings or the empty string, never null.
            return o;
        }
    }
}
