/*
 * Holds an empty internal Initialize method and an empty constructor, so calling either does no
 * work.
 */
#pragma warning disable
using System.Runtime.CompilerServices;

namespace Bootstrap
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleInitializer()
		{
		}
	}
}
