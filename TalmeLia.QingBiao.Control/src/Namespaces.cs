// Namespaces the files import that hold no type that is used.
namespace Alvorio.AnBiaoAppliedTech.FileFormatCheck { }
namespace Alvorio.AnBiaoAppliedTech.Common { }
namespace Alvorio.QingBiaoDataExchange.QingBiaoFileFormatCheck { }
namespace Alvorio.QB.QingBiaoDataExchange { }
namespace Alvorio.XHSB.Model { }
namespace AlvorioSplitZBFile { }
namespace TalmeLia.QingBiao.BLL.DAL { }
namespace TalmeLia.QingBiao.Common { }
namespace TalmeLia.QingBiao.Entity { }
namespace TalmeLia.QingBiao.Service { }
namespace TalmeLia.QingBiao.Control.DockControl { }
namespace TalmeLia.QingBiao.Control.Report { }
namespace TalmeLia.QingBiao.Control.UI { }
namespace Alvorio.KF11b.Bizlogic.Model { }
