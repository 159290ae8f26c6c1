// TEMP (dongle worktree only): namespaces Sense5.cs imports that the lead's Namespaces.cs supplies.
namespace Alvorio.KF11b.Bizlogic.Module { }
namespace Alvorio.QB.QingBiaoCommon.Model { }
