using System;
using System.Collections.Generic;
using System.Reflection;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 反射
    /// </summary>
    public class ReflectionFunction
    {
        /// <summary>
        /// 反射调用
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="NameSpace">命名空间</param>
        /// <param name="jsonObject"></param>
        public string GetInvokeMethod(string dllName, string NameSpace, string jsonObject)
        {
            // Any failure in loading, lookup, creation or the call itself is swallowed, and the
            // caller gets null.
            try
            {
                //载入DLL
                Assembly ass = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);
                //获取指定命名空间下的类
                Type type = ass.GetType(NameSpace);
                //查找接口的类型
                MethodInfo mi = type.GetMethod("StartLocalBasicCheck", new Type[] { typeof(string) });
                //创建实例
                var o = Activator.CreateInstance(type);
                //传参
                object[] paras = { jsonObject };
                //返回
                return (string)mi.Invoke(o, paras);
            }
            catch
            {
            }
            // Null here means the check did not run or failed, not an empty result.
            return null;
        }



        /// <summary>
        /// 反射调用，返回DataView
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="NameSpace">命名空间</param>
        /// <param name="jsonObject"></param>
        /// <returns></returns>
        public System.Data.DataView GetInvokeMethod_DV(string dllName, string NameSpace, string jsonObject)
        {
            // Unlike the string version, load, lookup and invoke failures propagate to the caller.
            // An exception thrown inside the module arrives wrapped in TargetInvocationException.
            Type type = System.Reflection.Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName).GetType(NameSpace);
            //查找接口的类型
            MethodInfo mi = type.GetMethod("StartLocalBasicCheck", new Type[] { typeof(string) });
            //创建实例
            var o = Activator.CreateInstance(type);
            //传参
            object[] paras = { jsonObject };
            //返回
            // The cast throws if the module's StartLocalBasicCheck returns anything other than a
            // DataView or null.
            return (System.Data.DataView)mi.Invoke(o, paras);
        }

        /// <summary>
        /// 反射获取数据
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="NameSpace"></param>
        /// <param name="jsonObject"></param>
        /// <returns></returns>
        public System.Collections.Generic.Dictionary<string, string> GetInvokeMethod_List(string dllName, string NameSpace, string jsonObject)
        {
            // The path is the application base folder plus dllName, so dllName must be relative to
            // that folder.
            Type type = System.Reflection.Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName).GetType(NameSpace);
            //查找接口的类型
            MethodInfo mi = type.GetMethod("StartLocalBasicCheck", new Type[] { typeof(string) });
            //创建实例
            var o = Activator.CreateInstance(type);
            //传参
            object[] paras = { jsonObject };
            //返回
            // The module must return a Dictionary<string, string>, otherwise the cast throws
            // InvalidCastException.
            return (System.Collections.Generic.Dictionary<string, string>)mi.Invoke(o, paras);
        }
    }
}
