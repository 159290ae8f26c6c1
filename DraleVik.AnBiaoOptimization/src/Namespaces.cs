// Namespaces the files import that hold no type that is used.
namespace DraleVik.AnBiaoOptimization.View { }
namespace Alvorio.QB.Bizlogic.COM { }
namespace Alvorio.QB.ZLGLdal { }
namespace Alvorio.QB.AppBizlogic { }
