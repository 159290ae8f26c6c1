using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 调用插件 (a plug-in assembly beside the program, called by name)
    /// </summary>
    public class CPexeTools
    {
        /// <summary>
        /// Calls method of type typeName in the assembly dllName beside the program with args: a static method
        /// directly, an instance method on a new instance. Returns the method's result.
        /// </summary>
        public object CallSomeDLLFunc(string dllName, string typeName, string method, params object[] args)
        {
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Application.StartupPath, dllName));
            Type type = assembly.GetType(typeName, true);
            MethodInfo info = type.GetMethod(method);
            object target = info.IsStatic ? null : Activator.CreateInstance(type);
            return info.Invoke(target, args);
        }
    }
}
