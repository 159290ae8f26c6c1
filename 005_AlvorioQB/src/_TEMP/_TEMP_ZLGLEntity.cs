// TEMP: ActivationParams.cs (DONGLE helper) is left out of this worktree's build; ImportExcel.8 imports its namespace.
namespace Alvorio.QB.ZLGLEntity
{
}
