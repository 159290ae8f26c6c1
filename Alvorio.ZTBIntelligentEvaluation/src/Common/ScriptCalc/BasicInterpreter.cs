/*
 * Interprets a small BASIC-like language held as one string, one statement per Step call. Step
 * reads a token at curPos and either hands a variable-led line to assignment or dispatches a
 * keyword to an exec_ handler. Expressions go through a recursive-descent chain from level05 (&,
 * |) down through comparisons, + -, * / %, ^, unary signs and parentheses to primitive and the
 * function-call handler level7. All methods share one cursor (curPos) and one current token
 * (tokenVal, token_type, token), so each method either leaves the next unused token current or
 * puts it back for its caller. IF, FOR and WHILE keep their state on three stacks, and NEXT and
 * ENDWHILE loop by rewriting curPos; names that cannot be resolved go to the Variable and
 * OutFunction events, and serror records messages and ends the run.
 */
using System;
using System.Collections;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
 
    /// <summary>
    /// Call Reset before running (both constructors do), then call Run for the whole program or
    /// Step for one statement at a time; OutPut, ErrOutPut and Variables hold the results.
    /// </summary>
    public class BasicInterpreter
    { /// <summary>
        ///  当表达式被识别并对变量进行求值时激发
        /// </summary>
        /// <param name="Variable"></param>
        /// <param name="Value"></param>
        /// <param name="Accept"></param>
        public delegate void VariableEventHandler(string Variable, ref Object Value, ref short Accept);
        /// <summary>
        /// Raised by level7 for every called name that is not a known variable and is not sin or
        /// left, with each comma-separated argument evaluated as arithmetic into parlist in order,
        /// e.g. max(1, 2+3) passes 1 and 5. Accept arrives as 1, so a handler that leaves it
        /// unchanged counts as success, and any other value logs error 17. With no handler
        /// attached, the call leaves Value unchanged and logs nothing.
        /// </summary>
        public delegate void OutFunctionEventHandler(string Fun, ArrayList parlist, ref Object Value, ref short Accept);
        /// <summary>
        /// find_var raises this only after true, false and the stored variables fail to match; the
        /// handler gets the name in its source case, and Value is used only when Accept is set to
        /// 1, otherwise the name is treated as a function call.
        /// </summary>
        public event VariableEventHandler Variable;  
        public event OutFunctionEventHandler OutFunction; // 用户函数执行             

        /// <summary>
        /// look_up lowercases a word and compares it with each entry in turn, so keywords are
        /// case-insensitive and a longer word such as "printx" is a variable. Words listed here
        /// without a case in Step, such as input, then, to, step and do, do nothing when they begin
        /// a statement; then, to, step and do are only read by the IF, FOR and WHILE handlers.
        /// </summary>
        Commands[] CmdTable = 
	{
	                                        
		new Commands("print",	Token.PRINT),
		new Commands("input",	Token.INPUT), 
		new Commands("if",		Token.IF), 
		new Commands("then",	Token.THEN), 
		new Commands("elseif",	Token.ELSEIF), 
		new Commands("else",	Token.ELSE), 
		new Commands("endif",	Token.ENDIF), 
		new Commands("for",		Token.FOR),
		new Commands("next",	Token.NEXT),
		new Commands("to",		Token.TO),
		new Commands("step",	Token.STEP),
		new Commands("while",	Token.WHILE),
		new Commands("do",	Token.DO),
		new Commands("endwhile",	Token.ENDWHILE),
        new Commands("end",	Token.END), 
        new Commands(  "", Token.END) // 必须以一个空字符串结尾
	};

        string[] funtions = { "sin", "cos", "exp", "ln" };

        /// <summary>
        /// get_token resets all three before each read: tokenVal holds the token's text (null at
        /// the end of the program), token_type its class, and token the keyword id, which stays
        /// NULL for anything but a command, a line end or the end of text.
        /// </summary>
        Object tokenVal = null; // 当前Token值
        Token_Type token_type = Token_Type.NULL; // 当前Token类型
        Token token = Token.NULL; // 当前Token的内部标识

        /// <summary>
        /// Holds one bool per open IF block telling whether one of its branches has been taken;
        /// exec_if and exec_elseif push the condition they evaluate, exec_else pops it and pushes
        /// it back only if no branch ran, and exec_endif pops it.
        /// </summary>
        Stack ifstack = new Stack(); // 用于栈中存放IF中的表达式的值
        /// <summary>
        /// Holds for_stack frames (loop variable, target, step and the position just after the FOR
        /// header), with the innermost loop on top.
        /// </summary>
        Stack forstack = new Stack(); // 用于FOR栈，存放FOR的条件
        /// <summary>
        /// Holds the program position of each active WHILE keyword; exec_endwhile jumps back to the
        /// top entry.
        /// </summary>
        Stack whilestack = new Stack();// 用于while中出现的控制        

        string prog = string.Empty; // 将要解释的程序段
        string outPut = string.Empty;  // 输出结果
        string errOutPut = string.Empty; // 输出错误
        Variables variables = new Variables(); //全部变量以Hashtable 的方式保存

        /// <summary>
        /// Index of the next character get_token will read; exec_next and exec_endwhile move it
        /// backwards to loop, and the public setter lets a caller reposition the interpreter.
        /// </summary>
        int curPos = 0; // 程序中的当前执行位置，

        /// <summary>
        /// Step sets started and clears ended when a run begins; reaching FINISHED or any serror
        /// call reverses both, which is what stops Run.
        /// </summary>
        bool isPorgStarted = false; // 程序是否开始执行
        bool isProgEnded = true; // 程序是否结束
        /// <summary>
        /// When true, the first Step of each run calls Reset, clearing variables and output, so Run
        /// can be called again on the same program.
        /// </summary>
        bool isAutoReset = false; // 程序是否自动设置为初始状态

        public BasicInterpreter()
        {// 缺省方式初始化     
            StrProg = "";
            Reset();    // 对程序初始化
        }

        public BasicInterpreter(string str)
        { // 以字符串的方式进行初始化
            StrProg = str;
            Reset();    // 对程序初始化
        }

        /// <summary>
        /// The setter stores the text as given; only Reset appends the closing "\r\n", which
        /// get_token needs because it stops one character before the end, so call Reset or enable
        /// IsAutoReset after assigning a new program.
        /// </summary>
        public string StrProg
        {
            get
            {
                return prog;
            }
            set
            {
                prog = value;
            }

        }

        /// <summary>
        /// exec_print appends to this across steps and across runs; only Reset clears it.
        /// </summary>
        public string OutPut
        {
            get
            {
                return outPut;
            }
        }

        public string ErrOutPut
        {
            get
            {
                return errOutPut;
            }
        }

        /// <summary>
        /// Keys are stored in lowercase by assignment and exec_for; reading this during a run shows
        /// the current values.
        /// </summary>
        public Variables Variables
        {
            get
            {
                return variables;
            }
        }

        public int CurPos
        {
            get
            {
                return curPos;
            }
            set
            {
                curPos = value;
            }
        }

        public bool IsPorgStarted
        {
            get
            {
                return isPorgStarted;
            }
        }

        public bool IsProgEnded
        {
            get
            {
                return isProgEnded;
            }
        }

        public bool IsAutoReset
        {
            get
            {
                return isAutoReset;
            }
            set
            {
                isAutoReset = value;
            }
        }

        /// <summary>
        /// Returns the interpreter to a not-started state at position 0 with no output, errors,
        /// variables or open blocks; IsAutoReset and the program text, apart from its terminator,
        /// are kept.
        /// </summary>
        public void Reset()
        {
            outPut = "";
            variables.Clear();	// 清空所有变量
            curPos = 0; // 程序中的当前执行位置，
            tokenVal = null; // 当前Token值
            token_type = Token_Type.NULL; // 当前Token类型
            token = Token.NULL; // 当前Token的内部标识

            isPorgStarted = false; // 程序是否开始执行
            isProgEnded = true; // 程序是否结束

            // 程序必须以行结束符结尾
            if (!prog.EndsWith("\r\n"))
            {
                // For example "a = 1" becomes "a = 1\r\n", so the last statement ends in an EOL
                // token like every other line.
                prog = prog + "\r\n";
            }
            errOutPut = "";

            ifstack.Clear(); // 用于栈中存放IF中的表达式的值
            whilestack.Clear();
            forstack.Clear(); // 用于FOR栈，存放FOR的条件
            variables.Clear();
        }

        /// <summary>
        /// Each Step runs one statement or consumes one line end, and the loop ends once a step
        /// reaches the end, runs END or logs an error. Without Reset or IsAutoReset, a second call
        /// continues from where the last run stopped, so after a finished program it ends on its
        /// first step.
        /// </summary>
        public void Run()
        {// 外部调用运行程序的入口
            do
            {
                Step();
            } while (!isProgEnded);
        }

        /// <summary>
        /// A line such as "a = 1" takes two calls: this one evaluates the assignment, whose
        /// expression reader puts the "\r\n" back, and the next call reads that EOL token, which
        /// matches no case and does nothing.
        /// </summary>
        public void Step()
        {// 单步程序
            if (!isPorgStarted)
            {
                if (isAutoReset)
                {
                    Reset();
                }
                isPorgStarted = true;
                isProgEnded = false;
            }
            get_token();

            // The variable name was consumed to identify the statement, so it is returned for
            // assignment to read again.
            if (token_type == Token_Type.VARIABLE)
            {
                putback();
                assignment();   // 进行赋值操作
            }
            else // 执行各种命令
            {
                switch (token)
                {
                    case Token.PRINT:
                        exec_print();
                        break;
                    case Token.IF:
                        exec_if();
                        break;
                    case Token.ELSEIF:
                        exec_elseif();
                        break;
                    case Token.ELSE:
                        exec_else();
                        break;
                    case Token.ENDIF:
                        exec_endif();
                        break;
                    case Token.FOR:
                        exec_for();
                        break;
                    case Token.NEXT:
                        exec_next();
                        break;
                    case Token.WHILE:
                        exec_while();
                        break;
                    case Token.ENDWHILE:
                        exec_endwhile();
                        break;
                    case Token.END: // 将指针移到文件的结尾
                        token = Token.FINISHED;
                        break;
                    default:
                        break;
                }
            }


            // FINISHED comes from get_token at the end of the text, from END, or from a handler
            // whose scan ran off the end.
            if (token == Token.FINISHED)
            {
                isPorgStarted = false;
                isProgEnded = true;
            }
        }

        // 错误处理
        void serror(int error)
        {
            int i;
            // Codes without a case add no message but still add the position and end the run.
            // serror does not throw, so each caller decides whether to return or carry on.
            switch (error)
            {
                case 0:
                    errOutPut += "\n 语法错误";
                    break;
                case 1:
                    errOutPut += "\n 圆括号不匹配";
                    break;
                case 2:
                    errOutPut += "\n 无表达式";
                    break;
                case 3:
                    errOutPut += "\n 等值式错误";
                    break;
                case 4:
                    errOutPut += "\n 没有类型";
                    break;
                case 5:
                    errOutPut += "\n 在FOR中缺少变量";
                    break;
                case 6:
                    errOutPut += "\n 没有“\"”";
                    break;
                case 7:
                    errOutPut += "\n while 错误";
                    break;
                case 8:
                    errOutPut += "\n IF错误";
                    break;
                case 9:
                    errOutPut += "\n 语法错误";
                    break;
                case 12:
                    errOutPut += "\n 表达式错误";
                    break;
                case 13:
                    errOutPut += "\n 没有运算过程";
                    break;
                case 14:
                    errOutPut += "\n 函数出错";
                    break;
                case 15:
                    errOutPut += "\n IF错误";
                    break;
                case 16:
                    errOutPut += "\n while 错误";
                    break;
                case 17:
                    errOutPut += "\n 函数出错";
                    break;
                default:
                    break;
            }
            // Clearing started as well as ending means the next Step begins a new run, with a
            // Reset first when IsAutoReset is set.
            isPorgStarted = false;
            isProgEnded = true;
            // The line number is one more than the count of '\n' before curPos, e.g. an error
            // found after reading "b" in "a = 1\r\nb" gives 2; curPos is already past the token
            // that failed, so the reported line can be later than the mistake.
            i = prog.Substring(0, curPos).Split('\n').Length; // 需要考虑到\n的行
            errOutPut += ",错误所在大致位置在第" + i.ToString() + "行!";
        }

        //  取得下一个Token
        void get_token()
        {
            // Reads one token starting at curPos and moves curPos past it. The checks run in a
            // fixed order: end of text, blanks, line end, operators and punctuation, quoted
            // strings, numbers, then words, so the first character alone decides the kind of
            // token.
            int tmpPos;
            token_type = Token_Type.NULL; // Token的类型设置为 NULL
            token = Token.NULL; // 内部token设为NULL
            tokenVal = null;

            #region  判读是否已经判读到程序结尾
            // The last character is never read; with Reset's terminator it is the final '\n',
            // whose '\r' has already produced the last EOL token.
            if (curPos >= prog.Length - 1)
            {
                tokenVal = null;
                token = Token.FINISHED;
                token_type = Token_Type.DELIMITER;
                return;
            }
            #endregion

            #region  去除当前位置的空格
            while (prog[curPos] == ' ' || prog[curPos] == '\t')
            {
                tmpPos = CurPos + 1;
                CurPos = tmpPos;
            }
            #endregion

            #region 判断是否是行结束
            // A '\r' is taken together with the character after it as one two-character EOL token,
            // so a putback of an EOL moves back two.
            if (prog[curPos] == '\r')
            {
                CurPos += 2;
                token = Token.EOL;
                tokenVal = "\r\n";
                token_type = Token_Type.DELIMITER;
                return;
            }
            #endregion

            #region 判断是否是定界符
            // Two-character operators are tried first, so "a >= b" yields ">=" rather than ">". A
            // single '=' is only the assignment and FOR sign; equality inside expressions is "==".
            if ("+-*/%^()=<>;,&|!\n".IndexOf(prog[curPos]) >= 0)
            {
                string twoChars = prog.Substring(curPos, 2);
                if (twoChars.StartsWith("<>") || twoChars.StartsWith("==") || twoChars.StartsWith("!=")
                    || twoChars.StartsWith(">>") || twoChars.StartsWith(">=") || twoChars.StartsWith("<="))
                {
                    tokenVal = prog.Substring(curPos, 2);
                    curPos += 2;
                }
                else
                {
                    tokenVal = prog.Substring(curPos, 1);
                    curPos++;
                }
                token_type = Token_Type.DELIMITER;
                return;
            }
            #endregion

            #region 判断是否是字符串
            // The quotes are dropped, so "abc" yields abc as a STRING token and curPos lands after
            // the closing quote; reaching a line end or the end of text first logs error 1.
            if (prog[curPos] == '\"')
            {
                curPos++;
                int endPos = curPos;
                while (endPos < prog.Length - 1 && prog[endPos] != '\"' && prog[endPos] != '\r')
                {
                    endPos++;
                }
                if (prog[endPos] != '\"')
                {
                    serror(1);
                }
                tokenVal = prog.Substring(curPos, endPos - curPos);
                endPos++;
                curPos = endPos;
                token_type = Token_Type.STRING;
                return;
            }
            #endregion

            #region 判断是否是数字
            // Any run of digits, '.', 'e' and 'E' is taken, e.g. "12.5" or "3e4"; primitive later
            // chooses between int and double from these characters.
            if (char.IsDigit(prog, curPos))
            {
                int endPos = curPos;
                while ((endPos < prog.Length - 1 && char.IsDigit(prog, endPos))
                    || prog[endPos] == '.' || prog[endPos] == 'e' || prog[endPos] == 'E')
                {
                    endPos++;
                }
                tokenVal = prog.Substring(curPos, endPos - curPos);
                curPos = endPos;
                token_type = Token_Type.NUMBER;
                return;
            }
            #endregion

            #region 判断是否是变量或命令
            if (char.IsLetter(prog, curPos))
            {
                int endPos = curPos;
                // A character stops the word only when its index in this list is above zero, so
                // '_' at index 0 and every unlisted character, such as digits or '.', extend it,
                // e.g. "my_var2" is one token.
                while (endPos < prog.Length - 1 && "_ ;,+-*/%^()=<>&|!\"\r\n\t".IndexOf(prog[endPos]) <= 0)
                {
                    endPos++;
                }
                tokenVal = prog.Substring(curPos, endPos - curPos);
                curPos = endPos;
                // A word found in CmdTable becomes a COMMAND with its keyword id; anything else is
                // a VARIABLE, which may still turn out to be a function name.
                token = look_up(tokenVal.ToString());
                if (token == Token.NULL)
                {
                    token_type = Token_Type.VARIABLE;
                }
                else
                {
                    token_type = Token_Type.COMMAND;
                }
            }
            else
            {
                // Any other character cannot start a token; the error ends the run.
                serror(0);
            }
            #endregion
        }

        // 查找命令
        private Token look_up(string str)
        {
            // Returns the Token of the first entry equal to the lowercased word, so "If" gives
            // Token.IF; i reaches the table length only when no entry matched, giving Token.NULL.
            int i;
            Token result = Token.NULL;
            str = str.ToLower();    //转换为小写字符
            for (i = 0; i < CmdTable.Length; i++)
            {
                if (CmdTable[i].command.CompareTo(str) == 0)
                    break;
            }
            if (i == CmdTable.Length)    // 表示循环到了最后仍然没有找到，返回Null
                result = Token.NULL;
            else
                result = CmdTable[i].tok;
            return result;
        }

        // putback() 是将tokenVal退回到输入流中，
        void putback()
        {
            // Moves curPos back by the length of the current token's text so the next get_token
            // reads it again; only the current token can be returned this way, and blanks skipped
            // before it are not restored.
            if (tokenVal == null) { return; }
            curPos -= tokenVal.ToString().Length;
        }

        // assignment();//赋值表达式
        private void assignment()
        {
            // Handles "name = expression" after Step has returned the name to the input.
            Object result = null;
            string var;
            if (tokenVal == null)
            {
                serror(0);
                return;
            }
            get_token();
            if (!char.IsLetter(tokenVal.ToString(), 0))
            {
                serror(4);
                return;
            }
            var = tokenVal.ToString().ToLower();
            get_token();
            if (tokenVal.ToString()[0] != '=')
            {
                serror(3);
                return;
            }
            // Loading the current value first makes primitive require the expression's first
            // operand to share its type: after a = 1, both a = "x" and a = 2.5 log error 12 and
            // leave a at 1.
            if (variables.Contains(var))
            {
                result = variables[var].Val;
            }
            get_exp(ref result);

            // An expression that produced no value, such as a call foo(1) with no OutFunction
            // handler on a new variable, is stored as 0.
            if (result == null)
            {
                result = 0;
            }

            if (!variables.Contains(var))
            {
                variables.Add(var, new variable(var, result));
            }
            else
            {
                variables[var].Val = result;
            }
        }

        // 取得表达式值，存放到result之中
        private void get_exp(ref Object result)
        {
            // Reads the first token so every level method starts with its first token current;
            // each level leaves the first token it cannot use as current, and the putback below
            // returns that token, such as THEN, TO or the line end, to the caller.
            get_token();
            if (token_type != Token_Type.STRING && tokenVal.ToString()[0] == '\0')
            {
                serror(2); // 表达式错误
                return;
            }
            level05(ref result);
            putback();
        }

        // 逻辑运算中的或，与运算
        private void level05(ref Object result)
        {
            // Lowest precedence: & and | combine results left to right, both sides are always
            // evaluated and converted with Convert.ToBoolean, so 1 | 0 gives true.
            string op;
            Object temp;
            bool left, right;

            level1(ref result);
            op = tokenVal.ToString().Trim();
            while (op == "&" || op == "|")
            {
                get_token();
                temp = null;
                level1(ref temp);
                left = Convert.ToBoolean(result);
                right = Convert.ToBoolean(temp);
                if (op == "|")
                {
                    result = left | right;
                }
                else if (op == "&")
                {
                    result = left & right;
                }
                op = tokenVal.ToString().Trim();
            }
        }

        // 比较运算 (>,<,>=,<=,<>,==)
        private void level1(ref Object result)
        {
            // At most one comparison is applied, so in "a < b < c" only "a < b" is taken and the
            // second '<' is left for the caller; the result is a bool.
            Object temp = null;
            string op;
            double left = 0d, right = 0d;

            level2(ref result);
            op = tokenVal.ToString().Trim();
            if (op != ">" && op != "<" && op != ">=" && op != "<=" && op != "<>" && op != "==")
            {
                return;
            }

            get_token();
            level2(ref temp);

            // Two strings can only be tested with "==", which compares them with string.CompareTo;
            // any other operator on two strings logs error 12.
            if (result.GetType() == typeof(string) && temp.GetType() == typeof(string))
            {
                if (op == "==")
                {
                    result = result.ToString().CompareTo(temp.ToString()) == 0;
                }
                else
                {
                    serror(12);
                }
                return;
            }

            // Every other pair, including an int with a double, is compared as doubles, so 2 ==
            // 2.0 is true.
            try
            {
                left = Convert.ToDouble(result);
                right = Convert.ToDouble(temp);
            }
            catch
            {
                serror(12);
            }
            result = false;
            switch (op)
            {
                case ">":
                    result = left > right;
                    break;
                case "<":
                    result = left < right;//小于
                    break;
                case ">=":
                    result = left >= right;
                    break;
                case "<=":
                    result = left <= right;
                    break;
                case "<>": // 不等号
                    result = left != right;
                    break;
                case "==": // 等于
                    result = left == right;
                    break;
            }
        }

        // 加减运算
        private void level2(ref Object result)
        {
            // Left-associative: 10 - 3 - 2 is (10 - 3) - 2 = 5, and arith takes the left operand's
            // type at each step.
            Object temp;
            char op;
            level3(ref result);
            op = tokenVal.ToString()[0];
            while (op == '+' || op == '-')
            {
                get_token();
                temp = null;
                level3(ref temp);
                arith(op, ref result, ref temp);
                op = tokenVal.ToString()[0];
            }
        }

        // 乘除取余运算
        private void level3(ref Object result)
        {
            // The same loop one level tighter, so 2 + 3 * 4 gives 14; with ints 7 / 2 gives 3 and
            // 7 % 3 gives 1.
            char op;
            Object temp;

            level4(ref result);
            op = tokenVal.ToString()[0];
            while (op == '*' || op == '/' || op == '%')
            {
                get_token();
                temp = null;
                level4(ref temp);
                arith(op, ref result, ref temp);
                op = tokenVal.ToString()[0];
            }
        }

        // 乘方运算
        private void level4(ref Object result)
        {
            // ^ binds tighter than * and associates to the right through the recursive call, so 2
            // ^ 3 ^ 2 is 2 ^ 9 = 512.
            char op;
            Object temp;

            level5(ref result);
            op = tokenVal.ToString()[0];
            temp = null;
            if (op == '^')
            {
                get_token();
                level4(ref temp);
                arith(op, ref result, ref temp);
            }
        }

        // 一元 +，-号
        private void level5(ref Object result)
        {
            char op;
            op = '\0';
            // A leading sign binds tighter than ^, so -2 ^ 2 is (-2) ^ 2 = 4; only '-' changes the
            // value.
            if (token_type == Token_Type.DELIMITER && (tokenVal.ToString()[0] == '+' || tokenVal.ToString()[0] == '-'))
            {
                op = tokenVal.ToString()[0];
                get_token();
            }
            level6(ref result);
            if (op != '\0')
            {
                unary(op, ref result);
            }
        }

        //处理()
        // 优先级变高了，处理括号的优先一级
        private void level6(ref Object result)
        {
            // Only arithmetic (level2) is parsed inside parentheses, so "(a > 1)" stops at '>' and
            // logs error 1; the closing token is consumed either way.
            if (token_type == Token_Type.DELIMITER && tokenVal.ToString()[0] == '(')
            {
                get_token();
                level2(ref result);

                if (tokenVal.ToString()[0] != ')')
                {
                    serror(1);
                }
                get_token();
                return;
            }
            primitive(ref result);
        }

        // 函数调用
        private void level7(ref Object result)
        {
            // Entered from primitive with the unknown name current. The two reads pass the token
            // after the name, taken as '(', and load the first argument, which like every argument
            // is parsed as arithmetic only.
            string fun;
            Object er = null, len = null;
            short accept;
            ArrayList parlist;
            bool closed;

            fun = tokenVal.ToString();
            get_token();
            get_token();
            level2(ref er);

            if (tokenVal == null || (tokenVal.ToString()[0] != ')' && tokenVal.ToString()[0] != ','))
            {
                serror(1);
                return;
            }
            // A ')' is consumed here. A ',' stays as the current token so a second argument can
            // follow, and the ')' after the last one is consumed once they are read.
            closed = tokenVal.ToString()[0] == ')';
            if (closed)
            {
                get_token();
            }

            accept = 1;
            if (fun.Equals("sin"))
            {
                // sin uses the first argument in radians, as Math.Sin does, so sin(0) gives 0.0 as
                // a double.
                result = Math.Sin(Convert.ToDouble(er.ToString()));
                accept = 1;
            }
            else if (fun.Equals("left"))
            {
                // The current token is the ',' after the first argument; this read moves on to the
                // second argument, the length.
                get_token();
                level2(ref len);
                if (tokenVal == null || tokenVal.ToString()[0] != ')')
                {
                    serror(1);
                    return;
                }
                get_token();
                // left(s, n) returns the first n characters of the text of s, for example
                // left("abcdef", 3) is "abc".
                // A length past the end returns the whole text.
                result = er.ToString().Substring(0, Math.Min(int.Parse(len.ToString()), er.ToString().Length));
                accept = 1;
            }
            else
            {
                // Further arguments are read while the token after the last one is ','; closed is
                // true only for a one-argument call, whose ')' was already consumed.
                parlist = new ArrayList();
                parlist.Add(er);
                while (!closed && tokenVal.ToString() == ",")
                {
                    get_token();
                    er = null;
                    level2(ref er);
                    parlist.Add(er);
                }
                if (!closed)
                {
                    if (tokenVal.ToString()[0] != ')')
                    {
                        serror(1);
                        return;
                    }
                    get_token();
                }
                if (OutFunction != null)
                {
                    OutFunction(fun, parlist, ref result, ref accept);
                }
            }

            if (accept != 1)
            {
                serror(17);
            }
        }



        // 原始数据表达式分析
        // 这是四则运算进行处理的最小单元 
        private void primitive(ref Object result)
        {
            // Reads one operand and consumes its token: a stored or event-supplied variable, a
            // number, a string, or, when find_var returns null, a function call whose value level7
            // writes straight into result.
            Object temp = null;
            switch (token_type)
            {
                // 变量处理以及函数调用的处理
                case Token_Type.VARIABLE:
                    temp = find_var(tokenVal.ToString());
                    if (temp == null)
                    {
                        level7(ref result);
                        return;
                    }
                    get_token();
                    break;

                // A number containing '.', 'e' or 'E' becomes a double and any other an int, so
                // "3" and "3.0" differ in type, and arith then gives 7 / 2 as 3 but 7.0 / 2 as
                // 3.5.
                case Token_Type.NUMBER:
                    if (tokenVal == null)
                    {
                        temp = null;
                    }
                    else if (tokenVal.ToString().IndexOf(".") >= 0 || tokenVal.ToString().IndexOf("e") >= 0 || tokenVal.ToString().IndexOf("E") >= 0)
                    {
                        temp = Convert.ToDouble(tokenVal.ToString());
                    }
                    else
                    {
                        temp = Convert.ToInt32(tokenVal);
                    }
                    get_token();
                    break;

                case Token_Type.STRING:
                    temp = tokenVal;
                    get_token();
                    break;

                default:
                    serror(0); // 语法错误
                    break;
            }

            // result is null here unless a caller preloaded it, as assignment does; a preloaded
            // value of another type is kept and error 12 logged.
            if (result == null || result.GetType() == temp.GetType())
            {
                result = temp;
                return;
            }
            serror(12);
        }

        private void arith(char op, ref Object r, ref Object h)
        {
            // The left operand's runtime type chooses the arithmetic and the right one is
            // converted to match: 1 + 2.6 gives 1 + 3 = 4 as an int, while 1.0 + 2 gives 3.0. A
            // missing operand leaves r as it was.
            int ans;
            int t;
            int baseValue;
            if (r == null || h == null)
            {
                return;
            }
            switch (op)
            {
                case '-':
                    if (r is int)
                    {
                        r = (int)r - Convert.ToInt32(h);
                    }
                    else {
                        r = (double)r - Convert.ToDouble(h);
                    }
                    break;
                case '+':
                    if (r.GetType() == typeof(int))
                    {
                        r = (int)r + Convert.ToInt32(h);
                    }
                    else if (r.GetType() == typeof(string))
                    {
                        // A string on the left takes the right operand's text appended, e.g. "n="
                        // + 5 gives "n=5".
                        r = r.ToString() + h.ToString();
                    }
                    else {
                        r = (double)r + Convert.ToDouble(h);
                    }
                    break;
                case '*':
                    if (r.GetType() == typeof(int))
                    {
                        r = (int)r * Convert.ToInt32(h);
                    }
                    else
                    {
                        r = (double)r * Convert.ToDouble(h);
                    }
                    break;
                case '/':
                    if (r.GetType() == typeof(int))
                    {
                        // An integer division by zero is an expression error.
                        if (Convert.ToInt32(h) == 0)
                        {
                            serror(12);
                            return;
                        }
                        r = (int)r / Convert.ToInt32(h);
                    }
                    else {
                        // Double division follows IEEE rules, so 1.0 / 0 gives infinity rather
                        // than an error.
                        r = (double)r / Convert.ToDouble(h);
                    }
                    break;
                case '%':
                    // % works only with an int on the left; a double logs error 13.
                    if (r.GetType() == typeof(int))
                    {
                        if (Convert.ToInt32(h) == 0)
                        {
                            serror(12);
                            return;
                        }
                        r = (int)r % Convert.ToInt32(h);
                    }
                    else
                    {
                        serror(13);
                    }
                    break;
                case '^':
                    baseValue = 0;
                    t = 0;
                    ans = 0;
                    // ^ needs an int base: ans starts at the base and is multiplied by it t - 1
                    // more times, so 2 ^ 3 goes 2, 4, 8; an exponent of 0 gives 1.
                    if (r.GetType() == typeof(int))
                    {
                        baseValue = Convert.ToInt32(r);
                        ans = baseValue;
                        t = Convert.ToInt32(h);
                    }
                    else
                    {
                        serror(13);
                    }
                    if (t == 0)
                    {
                        r = 1;
                    }
                    else
                    {
                        for (t = t - 1; t > 0; t--)
                        {
                            ans = ans * baseValue;
                        }
                        r = ans;
                    }
                    break;
            }
        }

        // 一元 -号运算处理
        private void unary(char op, ref Object val)
        {
            // '-' negates an int or a double and logs error 12 for anything else; '+' leaves the
            // value as it is.
            if (op == '-')
            {
                if (val is int)
                {
                    val = -Convert.ToInt32(val);
                }
                else if (val is double)
                {
                    val = -Convert.ToDouble(val);
                }
                else {
                    serror(12);
                }
            }
        }

        private Object find_var(string s)
        {
            // Resolves a name in this order: a non-letter start logs error 4 and returns 0, true
            // and false in any case give bools, a stored variable (keys are lowercase) gives its
            // value, and last the Variable event may supply one. A null return tells primitive to
            // treat the name as a function call.
            Object temp = null;
            short accept = 0;
            string strvar;

            if (!char.IsLetter(s, 0))
            {
                serror(4);
                return 0;
            }
            if (s.ToLower().CompareTo("true") == 0)
            {
                return true;
            }
            if (s.ToLower().CompareTo("false") == 0)
            {
                return false;
            }

            strvar = s.ToLower();
            if (variables.Contains(strvar))    // 查找到了
            {
                return variables[strvar].Val;
            }

            // 没有找到，让用户响应是否传入变量值
            if (Variable != null)
            {
                Variable(s, ref temp, ref accept);
            }
            if (accept == 1)
            {
                return temp;
            }
            return null;
        }

        // 移动到下一行
        private void find_eol()
        {
            // Moves curPos just past the next '\n', so the rest of the line is ignored after THEN,
            // after an ELSEIF condition or ELSE, and after an ENDIF reached by skipping, e.g. the
            // print in "if a > 1 then print a" never runs.
            while (prog[curPos] != '\n' && prog[curPos] != '\0')
            {
                curPos++;
            }
            curPos++;
        }

        // PRINT 的执行
        private void exec_print()
        {
            // Prints items separated by ';' or ','; a string item is copied as text, anything else
            // is returned to the input and read as an expression, and a line end after any item
            // ends the statement.
            Object result = null;
            int len = 0, spaces;
            char last_delim = '\0';
            int pos;
            do
            {
                get_token();
                if (token == Token.EOL || token == Token.FINISHED)
                {
                    break;
                }
                if (token_type == Token_Type.STRING)
                {
                    outPut += tokenVal.ToString();
                    // Each string item turns one backslash-r-backslash-n sequence and one
                    // backslash-n sequence into real line breaks, searching the whole of outPut
                    // for the first one left, so "a\nb" prints a and b on two lines.
                    pos = outPut.IndexOf("\\r\\n");
                    if (pos >= 0)
                    {
                        outPut = outPut.Remove(pos, 4);
                        outPut = outPut.Insert(pos, "\r\n");
                    }
                    pos = outPut.IndexOf("\\n");
                    if (pos >= 0)
                    {
                        outPut = outPut.Remove(pos, 2);
                        outPut = outPut.Insert(pos, "\n");
                    }
                    len += tokenVal.ToString().Length;
                    get_token();
                }
                else // 表达式输出
                {
                    putback();
                    get_exp(ref result);
                    get_token();
                    outPut += result.ToString();
                    len += result.ToString().Length;
                }
                last_delim = tokenVal.ToString()[0];
                // ',' pads with spaces to the next multiple of 8 counted from the start of this
                // statement's output, e.g. after "abc" (len 3) it adds 5, and at a multiple of 8
                // it adds a full 8. ';' adds one space, and a separator just before the line end
                // ends the loop on the next read.
                if (last_delim == ',') // 计算空格，移动到制表位置
                {
                    spaces = 8 - (len % 8);
                    len += spaces;
                    while (spaces != 0)
                    {
                        outPut += " ";
                        spaces--;
                    }
                }
                else if (last_delim == ';')
                {
                    outPut += " ";
                }
                else if (token != Token.EOL && token != Token.FINISHED)
                {
                    serror(0);
                }
            } while (tokenVal.ToString()[0] == ';' || tokenVal.ToString()[0] == ',');
        }

        // IF 的执行代码段
        private void exec_if()
        {
            Object result = null;
            get_exp(ref result);

            // The condition must produce a bool, from a comparison, true, false or & |, so "if 1
            // then" logs error 14.
            if (result == null || result.GetType() != typeof(bool))
            {
                serror(14);
                return;
            }

            get_token();

            if (token != Token.THEN)
            {
                serror(8);
                return;
            }

            find_eol();
            // The result is pushed before any skipping, so the ELSEIF, ELSE or ENDIF handler
            // reached next, by the scan below or by a later Step after a true body, finds this
            // block's entry on top.
            ifstack.Push(result);

            if (!(bool)result)
            {
                // For a false condition, tokens are skipped until the next ELSEIF, ELSE or ENDIF
                // of this block, past any nested IF block, and that keyword is then executed
                // directly.
                int depth = 0;
                while (token != Token.FINISHED)
                {
                    get_token();
                    if (token == Token.IF || (depth > 0 && token == Token.ENDIF))
                    {
                        depth += token == Token.IF ? 1 : -1;
                        continue;
                    }
                    if (depth > 0)
                    {
                        continue;
                    }
                    if (token == Token.ELSEIF)
                    {
                        exec_elseif();
                        return;
                    }
                    if (token == Token.ELSE)
                    {
                        exec_else();
                        return;
                    }
                    if (token == Token.ENDIF)
                    {
                        exec_endif();
                        return;
                    }
                }
            }
        }

        private void exec_elseif()
        {
            // Reached by Step once the branch above has run (top is true: skip to this block's
            // ENDIF), or from a scan when every earlier condition was false (top is false: test
            // this one).
            Object result = null;
            bool foundtrue;
            int depth = 0;
            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }
            foundtrue = (bool)ifstack.Pop();
            if (foundtrue == true)
            {
                // 前面的分支已经执行，跳到ENDIF
                // A nested IF block is skipped whole: each IF read raises depth, and only an ENDIF
                // read at depth 0 ends this block.
                while ((token != Token.ENDIF || depth-- > 0) && token != Token.FINISHED)
                {
                    get_token();
                    if (token == Token.IF)
                    {
                        depth++;
                    }
                }
                // The ENDIF is skipped rather than executed, which balances the entry already
                // popped above; find_eol drops the rest of that line.
                find_eol();
                return;
            }

            // No THEN is read here, because find_eol below drops whatever follows the condition on
            // the line. The pushed result replaces the false entry, so later branches see whether
            // this one ran.
            get_exp(ref result);
            ifstack.Push(result);
            find_eol();
            if ((bool)result == true)
            {
                return;
            }

            while (token != Token.FINISHED)
            {
                get_token();
                if (token == Token.IF || (depth > 0 && token == Token.ENDIF))
                {
                    depth += token == Token.IF ? 1 : -1;
                    continue;
                }
                if (depth > 0)
                {
                    continue;
                }
                if (token == Token.ELSEIF)
                {
                    exec_elseif();
                    return;
                }
                if (token == Token.ELSE)
                {
                    exec_else();
                    return;
                }
                if (token == Token.ENDIF)
                {
                    exec_endif();
                    return;
                }
            }
        }


        private void exec_else()
        {
            bool foundtrue;
            Object ifout = null;

            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }
            ifout = ifstack.Pop();

            foundtrue = (bool)ifout;
            if (foundtrue)
            {
                // A branch already ran, so the ELSE body is skipped. ifstack stays popped because
                // ENDIF is not executed on this path.
                // A nested IF block is skipped whole: each IF read raises depth, and only an ENDIF
                // read at depth 0 ends this block.
                int depth = 0;
                while ((token != Token.ENDIF || depth-- > 0) && token != Token.FINISHED)
                {
                    get_token();
                    if (token == Token.IF)
                    {
                        depth++;
                    }
                }
                find_eol();
            }
            else
            {
                // No branch has run yet, so the false entry goes back on the stack for ENDIF to
                // pop, and the ELSE body runs through later Steps.
                ifstack.Push(ifout);
                find_eol();
            }
        }


        private void exec_endif()
        {
            // Closes the innermost IF block, whether reached by a scan or by Step after the chosen
            // branch's body.
            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }
            // ----------  取出stack顶元素-------
            ifstack.Pop();
        }

        // FOR 语句的执行
        private void exec_for()
        {
            // Reads "FOR var = start TO target [STEP step]": target and step must be ints, step
            // defaults to 1, and the start value is stored in the variable, which is created if
            // new.
            for_stack fs = new for_stack();
            Object result = null;
            string varName;

            fs.step = 1;
            fs.target = 0;
            get_token();
            // 判断变量名称是否是用 变量
            if (tokenVal == null || !char.IsLetter(tokenVal.ToString(), 0))
            {
                serror(4);
                return;
            }
            varName = tokenVal.ToString().ToLower();
            fs.varname = varName;

            get_token();
            if (tokenVal == null || tokenVal.ToString()[0] != '=')
            {
                serror(3);
                return;
            }

            get_exp(ref result);// 取得变量的初始值
            if (!variables.Contains(fs.varname))
            {
                variables.Add(new variable(fs.varname, 0));
            }
            variables[fs.varname].Val = result;

            get_token();
            // A missing TO logs error 9, but parsing goes on.
            if (token != Token.TO)
                serror(9); // 语法错误，找不到TO
            result = null;
            get_exp(ref result);
            if (result == null || result.GetType() != typeof(int))
            {
                serror(13);
                return;
            }
            fs.target = Convert.ToInt32(result);
            // 增加步进变量的解析
            get_token();
            if (token == Token.STEP)
            {
                result = null;
                get_exp(ref result);
                if (result == null || result.GetType() != typeof(int))
                {
                    serror(13);
                    return;
                }
                fs.step = Convert.ToInt32(result);
            }
            else
            {
                // Without STEP the token just read, usually the line end, is returned, so the
                // header ends at the same place on both paths.
                putback();
            }

            // A negative STEP counts down, so the start must then be at or above the target.
            if (fs.step >= 0 ? Convert.ToInt32(variables[fs.varname].Val) <= fs.target : Convert.ToInt32(variables[fs.varname].Val) >= fs.target)
            {
                // 存储循环开始的位置
                fs.loc = curPos;
                // fs.loc lies just after the header, so NEXT returns there and the header is never
                // evaluated again; e.g. for i = 1 to 3 pushes target 3 with step 1.
                forstack.Push(fs);
            }
            else // 结束循环
            {
                // A loop that runs zero times, e.g. for i = 5 to 1, is passed over by reading
                // tokens up to the first NEXT, which is consumed so exec_next does not run; the
                // variable keeps its start value.
                while (token != Token.NEXT && token != Token.FINISHED)
                {
                    get_token();
                }
            }
        }



        // NEXT执行
        private void exec_next()
        {
            for_stack ans;
            int val;

            if (forstack.Count == 0)
            {
                serror(5);
                return;
            }

            // The innermost frame is popped, so NEXT closes the most recent FOR; it is pushed back
            // only when the loop continues.
            ans = (for_stack)forstack.Pop();
            val = Convert.ToInt32(variables[ans.varname].Val);
            variables[ans.varname].Val = val + ans.step;

            // The variable is stepped before the test, so after "for i = 1 to 3" it ends at 4. The
            // frame is only pushed back while the new value is within the target, from below for
            // a positive step and from above for a negative one.
            if (ans.step >= 0 ? val + ans.step > ans.target : val + ans.step < ans.target) return;
            // 返回到循环的第一行
            forstack.Push(ans);
            curPos = ans.loc;
        }

        // WHILE 的解析
        private void exec_while()
        {
            Object result = null;
            // Step has already consumed WHILE; the putback sets curPos to the keyword so its
            // position can be recorded and the keyword read again.
            putback();
            // ENDWHILE jumps back to this keyword on every pass, so the position is pushed only
            // the first time the loop is entered.
            if (!whilestack.Contains(curPos)) // 将while所在的位置存入stack
            {
                whilestack.Push(curPos);
            }
            get_token();
            result = null;
            get_exp(ref result);
            if (result == null || result.GetType() != typeof(bool))
            {
                serror(5);
                return;
            }
            get_token();
            if (token != Token.DO)
            {
                serror(7);
                return;
            }

            // When false, this loop's position is dropped and tokens are read up to the first
            // ENDWHILE, which is consumed so exec_endwhile does not run. When true nothing more is
            // read, so statements after DO on the same line run as part of the body.
            if (!(bool)result)
            {
                whilestack.Pop();
                while (token != Token.ENDWHILE && token != Token.FINISHED)
                {
                    get_token();
                }
            }
        }


        // 检测是否有endwhile存在
        private void exec_endwhile()
        {
            // Reads the top position without removing it and jumps to the WHILE keyword; the next
            // Step executes WHILE again, which retests the condition and is the only place the
            // loop can end.
            if (whilestack.Count == 0)
            {
                serror(16);
                return;
            }
            curPos = Convert.ToInt32(whilestack.Pop());//指针移动到while所在位置
            whilestack.Push(curPos);
        }



    }

}
