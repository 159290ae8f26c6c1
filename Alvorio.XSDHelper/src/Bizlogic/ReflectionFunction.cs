/*
 * Picks a type by area code, creates an instance and calls one of its string-taking methods with a
 * JSON string, returning the string result or null after logging any failure.
 */
using System;
using System.Linq;
using System.Reflection;
using Alvorio.KF11b.Bizlogic.Util;

namespace Alvorio.XSDHelper.Bizlogic
{
    public class ReflectionFunction
    {
        public String GetInvokeMethod(String areaCode, String methodName, String jsonObject) {
            String result = null;
            try
            {
                var areaType = GetInstance(areaCode);
                // Matches only a public method with exactly one String parameter; if none matches,
                // this is null, Invoke throws and the catch returns null.
                MethodInfo method = areaType.GetMethod(methodName, new Type[] { typeof(String) });
                Object instance = Activator.CreateInstance(areaType);
                Object[] parameters = new object[] { jsonObject };
                result = (String)method.Invoke(instance, parameters);
            }catch(Exception ex)
            {
                Log.Write2LogFiles(String.Concat("执行",methodName,Environment.NewLine,ex.Message,Environment.NewLine,ex.StackTrace));
                return null;
            }
            return result;

        }
        private Type GetInstance(String DQXiaQu)
        {
            // For area code X this builds Alvorio.XSDHelper.X.AreaXSDInfoNew; if no such type is
            // found, the common type below is used.
            String sTemp = "Alvorio.XSDHelper." + DQXiaQu + ".AreaXSDInfoNew";
            var instanceType = Type.GetType(sTemp);
            if (null == instanceType)
            {
                instanceType = Type.GetType("Alvorio.XSDHelper.Common.AreaXSDInfo");
            }
            return instanceType;
        }

    }
}
