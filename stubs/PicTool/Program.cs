// Stand-in for 旁路图片压缩转换工具.exe, the picture tool that 006's PicsConvertForm starts with the folder of the
// pictures it wrote ("<folder>"). The tool is not in this repository: it takes the folder and ends.
namespace PicTool
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}
