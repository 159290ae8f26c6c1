namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    /// <summary>
    /// 命令的内部标识
    /// </summary>
    public enum Token { NULL, PRINT, INPUT, IF, THEN, ELSEIF, ELSE, ENDIF, FOR, NEXT, TO, STEP, WHILE, DO, ENDWHILE, END, FINISHED, EOL }

    /// <summary>
    /// Token类型
    /// </summary>
    public enum Token_Type { NULL, DELIMITER, VARIABLE, NUMBER, STRING, COMMAND }

    /// <summary>
    /// FOR循环栈项: 变量名, 步长, 终值, 循环体开始位置
    /// </summary>
    public class for_stack
    {
        public string varname;
        public int step;
        public int target;
        public int loc;
    }
}
