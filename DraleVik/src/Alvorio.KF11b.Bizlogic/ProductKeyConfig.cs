namespace Alvorio.KF11b.Bizlogic
{
    /// <summary>
    /// 产品密钥配置: the kinds of product key, by the licence number each one checks.
    /// </summary>
    public class ProductKeyConfig
    {
        private static readonly ProductKeyConfig instance = new ProductKeyConfig();

        public static ProductKeyConfig GetInstance()
        {
            return instance;
        }

        public KeyTypeConfig KeyTypes { get; } = new KeyTypeConfig();

        public class KeyTypeConfig
        {
            /// <summary>询比 (checked against network time)</summary>
            public string XunBi { get; } = "1";
            /// <summary>磋商 (checked against network time)</summary>
            public string CuoShang { get; } = "2";
            /// <summary>不限期</summary>
            public string Unlimited { get; } = "3";
        }
    }
}
