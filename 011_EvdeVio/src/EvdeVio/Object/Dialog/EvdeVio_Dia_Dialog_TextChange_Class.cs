/*
 * Turns a text shape's settings into the string it shows, for four kinds of text: fixed text, a
 * counting serial number, the current date or time, and one line picked from a loaded list.
 * CTextChange holds the shared shape-type field, a GetTextStr that each subclass overrides, and a
 * deep copy made by serializing the object to memory and reading it back. Each subclass keeps its
 * settings in one parameter field and computes the string from it each time GetTextStr runs. The
 * serial-number and date kinds also store the string they produce back into that parameter field.
 * The serial-number kind can zero its mark counter once a stored daily reset time has passed.
 */
using CalvaLio;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

//将有关文本内容变化的类，抽取出来
namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// Base of every text kind; the Serializable mark is needed because CloneObject pushes the
    /// whole object graph through BinaryFormatter, which fails on any type in that graph that lacks
    /// it.
    /// </summary>
    [Serializable]
    public class CTextChange
    {
        public int TextShapeType = 0;              //文字形状类型
        /// <summary>
        /// Set by no constructor in this file, so it stays 0 unless something assigns it.
        /// </summary>
        public int ChangeTextID = 0;

        /// <summary>
        /// Leaves TextShapeType at 0; the subclass constructors without arguments likewise do not
        /// create their parameter objects.
        /// </summary>
        public CTextChange()
        {
        }

        public CTextChange(int _textShapeType)
        {
            TextShapeType = _textShapeType;
        }

        // 用来返回文字的字符串
        public virtual string GetTextStr()
        {
            // The base has no text of its own and returns null, so a caller holding a plain
            // CTextChange gets null rather than an empty string.
            return null;
        }

        /// <summary>
        ///  克隆对象
        /// </summary>
        /// <returns>克隆出来的新对象</returns>
        public object CloneObject()
        {
            // Makes a deep copy: the full runtime object, including subclass fields and the
            // parameter objects they hold, is written to a memory stream and read back as a new
            // graph, returned as object for the caller to cast.
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binFormatter = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));
            binFormatter.Serialize(memStream, this);
            // Serialize leaves the stream position at the end, so it must be rewound or
            // Deserialize would find no data to read.
            memStream.Seek(0, SeekOrigin.Begin);
            object newObj = binFormatter.Deserialize(memStream);
            memStream.Close();

            return newObj;
        }
    }

    /// <summary>
    /// 普通文字
    /// </summary>
    [Serializable]
    public class CNormalText : CTextChange
    {
        /// <summary>
        /// Null when built with the parameterless constructor, and GetTextStr then returns null;
        /// the int constructor starts it as an empty string.
        /// </summary>
        public string TextString;//文本字符串

        public CNormalText() { }

        public CNormalText(int _textShapeType)
        {
            TextShapeType = _textShapeType;
            TextString = "";   // 默认文字为空字符串
        }

        // 计算普通文字的字符串
        public override string GetTextStr()
        {
            return TextString;
        }
    }


    [Serializable]
    public class CJumpNumberText : CTextChange
    {
        /// <summary>
        /// Holds the start and end points, step length, mark count, array order, prefix, suffix,
        /// padding settings and reset time. GetTextStr changes it in place, so its state carries
        /// over from one call to the next.
        /// </summary>
        public stJumpNumParameter jumpNumParameter;

        public CJumpNumberText() { }

        public CJumpNumberText(int _textShapeType)
        {
            TextShapeType = _textShapeType;
            jumpNumParameter = new stJumpNumParameter(); // 实例化一个结构体
        }

        // 计算跳号文字的字符串
        public override string GetTextStr()
        {
            string strText = ""; // 声明一个字符串

            // The else-if test is just the negation of this one, so exactly one branch runs and
            // strText is never left empty by skipping both.
            if (!jumpNumParameter.m_bNeedAppend)
            {
                // Passed by ref so that the reset time moved forward, the zeroed counter and the
                // raised padding width are written back into this object's field.
                strText = ProcessNoAppend(ref jumpNumParameter);
            }
            else if (jumpNumParameter.m_bNeedAppend)
            {

                strText = ProcessNeedAppend(ref jumpNumParameter);
            }

            // Stores the last computed string in the parameters as well as returning it.
            jumpNumParameter.m_jumpNumberStr = strText;

            return strText;
        }

        //不补码处理
        private string ProcessNoAppend(ref stJumpNumParameter jumpNumParameter)
        {
            string strText = "";
            // Offset from the start point: mark count times step plus the array position. For
            // example 3 marks with step 2 and order 1 give 3*2+1 = 7.
            ulong nNow = jumpNumParameter.m_nCurrentMarkTimes * jumpNumParameter.m_nStepLength + (ulong)jumpNumParameter.m_orderForArray; //当前印章次数

            // Counting up: shows start plus offset, held at the end point once it reaches or
            // passes it. For example start 100, end 105 and offset 7 give 107, which is 105 or
            // more, so with prefix "A" and suffix "B" the text is "A105B".
            if (jumpNumParameter.m_nStartPoint <= jumpNumParameter.m_nEndPoint)
            {
                if (jumpNumParameter.m_nStartPoint + nNow >= jumpNumParameter.m_nEndPoint)
                {
                    strText = jumpNumParameter.m_prifixStr + jumpNumParameter.m_nEndPoint.ToString() + jumpNumParameter.m_suffixStr;
                }
                else
                {
                    strText = jumpNumParameter.m_prifixStr + (jumpNumParameter.m_nStartPoint + nNow).ToString() + jumpNumParameter.m_suffixStr;
                }
                // Daily reset. The first loop pulls the reset time back a day at a time until it
                // is no more than 24 hours ahead. The second loop pushes it forward a day at a
                // time past the current time, and each step zeroes the mark count and rebuilds the
                // text from start plus array order alone. For example, a reset time of 08:00 today
                // checked at 09:30 moves to 08:00 tomorrow, and the count starts again from 0.
                if (jumpNumParameter.m_isReset)
                {
                    DateTime timeNow = DateTime.Now.ToLocalTime();
                    while (jumpNumParameter.m_resetTime - DateTime.Now > TimeSpan.FromHours(24))
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(-1);
                    }
                    while (timeNow > jumpNumParameter.m_resetTime)
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(1);
                        jumpNumParameter.m_nCurrentMarkTimes = 0;
                        nNow = jumpNumParameter.m_nCurrentMarkTimes * jumpNumParameter.m_nStepLength + (ulong)jumpNumParameter.m_orderForArray;
                        strText = jumpNumParameter.m_prifixStr + (jumpNumParameter.m_nStartPoint + nNow).ToString() + jumpNumParameter.m_suffixStr;
                    }
                }
            }
            else
            {
                // Counting down: shows start minus offset while the result stays above the end
                // point, and otherwise shows the end point. For example start 10 and end 3 give
                // "7" at offset 3 and "3" at offset 7, since 10-7 = 3 is not above 3.
                if (jumpNumParameter.m_nStartPoint - nNow > jumpNumParameter.m_nEndPoint && jumpNumParameter.m_nStartPoint >= nNow)
                {
                    strText = jumpNumParameter.m_prifixStr + (jumpNumParameter.m_nStartPoint - nNow).ToString() + jumpNumParameter.m_suffixStr;
                }
                else
                {
                    strText = jumpNumParameter.m_prifixStr + jumpNumParameter.m_nEndPoint.ToString() + jumpNumParameter.m_suffixStr;
                }

                // The same daily reset as the counting-up branch, except the rebuilt value is
                // start minus array order.
                if (jumpNumParameter.m_isReset)
                {
                    DateTime timeNow = DateTime.Now.ToLocalTime();
                    while (jumpNumParameter.m_resetTime - DateTime.Now > TimeSpan.FromHours(24))
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(-1);
                    }
                    while (timeNow > jumpNumParameter.m_resetTime)
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(1);
                        jumpNumParameter.m_nCurrentMarkTimes = 0;
                        nNow = jumpNumParameter.m_nCurrentMarkTimes * jumpNumParameter.m_nStepLength + (ulong)jumpNumParameter.m_orderForArray;
                        strText = jumpNumParameter.m_prifixStr + (jumpNumParameter.m_nStartPoint - nNow).ToString() + jumpNumParameter.m_suffixStr;
                    }
                }
            }
            return strText;
        }
        //需要补码处理
        private string ProcessNeedAppend(ref stJumpNumParameter jumpNumParameter)
        {
            string strText = "";
            // Picks the number exactly as ProcessNoAppend does, but keeps the bare digits in
            // strLast so they can be padded before the prefix and suffix are added.
            ulong nNow = jumpNumParameter.m_nCurrentMarkTimes * jumpNumParameter.m_nStepLength + (ulong)jumpNumParameter.m_orderForArray; //当前印章次数;

            string strLast = "";
            int nLength = 0;
            if (jumpNumParameter.m_nStartPoint <= jumpNumParameter.m_nEndPoint)
            {
                // Minimum width is the digit count of the larger bound, which is the end point
                // when counting up. An end of 1000 gives a width of 4.
                nLength = jumpNumParameter.m_nEndPoint.ToString().Length;
                if (jumpNumParameter.m_nStartPoint + nNow >= jumpNumParameter.m_nEndPoint)
                {
                    strLast = jumpNumParameter.m_nEndPoint.ToString();
                }
                else
                {
                    strLast = (jumpNumParameter.m_nStartPoint + nNow).ToString();
                }
                // The same daily reset as in ProcessNoAppend, except the rebuilt value goes into
                // strLast.
                if (jumpNumParameter.m_isReset)
                {
                    DateTime timeNow = DateTime.Now.ToLocalTime();
                    while (jumpNumParameter.m_resetTime - DateTime.Now > TimeSpan.FromHours(24))
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(-1);
                    }
                    while (timeNow > jumpNumParameter.m_resetTime)
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(1);
                        jumpNumParameter.m_nCurrentMarkTimes = 0;
                        nNow = jumpNumParameter.m_nCurrentMarkTimes * jumpNumParameter.m_nStepLength + (ulong)jumpNumParameter.m_orderForArray;
                        strLast = (jumpNumParameter.m_nStartPoint + nNow).ToString();
                    }
                }
            }
            else
            {
                // When counting down the start point is the larger bound, so its digit count sets
                // the minimum width.
                nLength = jumpNumParameter.m_nStartPoint.ToString().Length;
                // The negation of ProcessNoAppend's descending test with the two parts swapped, so
                // the same values fall back to the end point.
                if (jumpNumParameter.m_nStartPoint - nNow <= jumpNumParameter.m_nEndPoint || jumpNumParameter.m_nStartPoint < nNow)
                {
                    strLast = jumpNumParameter.m_nEndPoint.ToString();
                }
                else
                {
                    strLast = (jumpNumParameter.m_nStartPoint - nNow).ToString();
                }

                if (jumpNumParameter.m_isReset)
                {
                    DateTime timeNow = DateTime.Now.ToLocalTime();
                    while (jumpNumParameter.m_resetTime - DateTime.Now > TimeSpan.FromHours(24))
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(-1);
                    }
                    while (timeNow > jumpNumParameter.m_resetTime)
                    {
                        jumpNumParameter.m_resetTime = jumpNumParameter.m_resetTime.AddDays(1);
                        jumpNumParameter.m_nCurrentMarkTimes = 0;
                        nNow = jumpNumParameter.m_nCurrentMarkTimes * jumpNumParameter.m_nStepLength + (ulong)jumpNumParameter.m_orderForArray;
                        strLast = (jumpNumParameter.m_nStartPoint - nNow).ToString();
                    }
                }
            }

            string strAppend = "";
            // Raises the configured width to at least the bound's digit count and writes it back
            // into the parameters, so the raised width stays for later calls.
            if (jumpNumParameter.m_nJumpTotalLength < nLength)
            {
                jumpNumParameter.m_nJumpTotalLength = nLength;
            }
            // Adds one copy of the padding string for each missing digit; a padding string longer
            // than one character makes the result longer than the width. If strLast is already at
            // full width or longer, nothing is added.
            for (int i = 0; i < jumpNumParameter.m_nJumpTotalLength - strLast.Length; ++i)
            {
                strAppend += jumpNumParameter.m_appendPreStr;
            }
            // For example, width 6, padding "0", number 42, prefix "N" and empty suffix give 4
            // pads, so the text is "N000042".
            strText = jumpNumParameter.m_prifixStr + strAppend + strLast + jumpNumParameter.m_suffixStr;

            return strText;
        }


    }

    [Serializable]
    public class CDataText : CTextChange
    {
        /// <summary>
        /// m_selectIndex picks the format, and m_selfDefDate holds the optional rules that replace
        /// matching numbers with custom text.
        /// </summary>
        public stDataAndTime dataAndTime;

        public CDataText() { }

        public CDataText(int _textShapeType)
        {
            TextShapeType = _textShapeType;
            // Creates the substitution rules and initializes them so that GetTextStr can read
            // m_selfDefDate without it being unset.
            dataAndTime = new stDataAndTime();

            dataAndTime.m_selfDefDate = new SelfDefineDate();
            dataAndTime.m_selfDefDate.initialize();
        }

        // 计算日期文字的字符串
        public override string GetTextStr()
        {
            // Every part is read from one DateTime.Now snapshot, so the date and time fields all
            // come from the same instant.
            DateTime dt = System.DateTime.Now; // 获取当前时间

            Int32 year = dt.Year;     // 获取今年第几年
            Int32 month = dt.Month;     // 获取今月第几月
            Int32 day = dt.Day;       // 获取今天第几天

            Int32 hour = dt.Hour;       // 获取当前时间（小时）
            Int32 minute = dt.Minute;     // 获取当前时间（分钟）
            Int32 second = dt.Second;     // 获取当前时间（秒）

            // The full weekday name in the current culture. IsWeekEqual only recognises the
            // Chinese names, so under any other culture the weekday substitution never matches.
            string week = dt.ToString("dddd");

            string strText = "";

            // Indexes 0 to 3 are date formats with "/", "-", a space, or year/month/day characters
            // as separators. 4 and 5 put the weekday in front, 6 and 7 are times, 8 is date plus
            // time, and 9 is the day of the year. Any other index leaves the text empty, and that
            // empty string is stored and returned.
            switch (dataAndTime.m_selectIndex)
            {
                case 0:
                    // With custom dates on, each part that equals its configured number is
                    // replaced by that part's substitute text, trimmed. For example, with the
                    // month set to "10" and its substitute " X ", October shows as "X" in that
                    // place. An empty setting skips the test, and a setting that is not a number
                    // makes Convert.ToInt32 throw.
                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }
                        strText = strInYear + "/" + strInMonth + "/" + strInDay;

                    }
                    else
                    {
                        // Date parts are not zero-padded, so month 3 shows as "3".
                        strText = Convert.ToString(year) + "/" + Convert.ToString(month) + "/" + Convert.ToString(day);
                    }
                    break;
                case 1:
                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }

                        strText = strInYear + "-" + strInMonth + "-" + strInDay;
                    }
                    else
                    {
                        strText = Convert.ToString(year) + "-" + Convert.ToString(month) + "-" + Convert.ToString(day);
                    }
                    break;
                case 2:
                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }

                        strText = strInYear + " " + strInMonth + " " + strInDay;
                    }
                    else
                    {
                        strText = Convert.ToString(year) + " " + Convert.ToString(month) + " " + Convert.ToString(day);
                    }
                    break;
                case 3:
                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }
                        strText = strInYear + "年" + strInMonth + "月" + strInDay + "日";
                    }
                    else
                    {
                        strText = Convert.ToString(year) + "年" + Convert.ToString(month) + "月" + Convert.ToString(day) + "日";
                    }
                    break;
                case 4:
                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        // The weekday setting is a number from 1 for Monday to 7 for Sunday, and
                        // the weekday substitute is used without trimming.
                        if (dataAndTime.m_selfDefDate.inWeekStr != "" && IsWeekEqual(week, dataAndTime.m_selfDefDate.inWeekStr))
                        {
                            week = dataAndTime.m_selfDefDate.defWeekStr;
                        }

                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }

                        strText = week + " " + strInYear + " " + strInMonth + " " + strInDay;
                    }
                    else
                    {
                        strText = week + " " + Convert.ToString(year) + " " + Convert.ToString(month) + " " + Convert.ToString(day);
                    }

                    break;
                case 5:

                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        if (dataAndTime.m_selfDefDate.inWeekStr != "" && IsWeekEqual(week, dataAndTime.m_selfDefDate.inWeekStr))
                        {
                            week = dataAndTime.m_selfDefDate.defWeekStr;
                        }

                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }

                        strText = week + " " + strInYear + "年" + strInMonth + "月" + strInDay + "日";
                    }
                    else
                    {
                        strText = week + " " + Convert.ToString(year) + "年" + Convert.ToString(month) + "月" + Convert.ToString(day) + "日";
                    }

                    break;
                case 6:

                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        // On this custom path the time parts are not padded, so hour 9 shows as
                        // "9".
                        string strInHour = Convert.ToString(hour);
                        if (dataAndTime.m_selfDefDate.inHourStr != "" && hour == Convert.ToInt32(dataAndTime.m_selfDefDate.inHourStr))
                        {
                            strInHour = dataAndTime.m_selfDefDate.defHourStr.Trim();
                        }

                        string strInMin = Convert.ToString(minute);
                        if (dataAndTime.m_selfDefDate.inMinStr != "" && minute == Convert.ToInt32(dataAndTime.m_selfDefDate.inMinStr))
                        {
                            strInMin = dataAndTime.m_selfDefDate.defMinStr.Trim();
                        }

                        string strInSec = Convert.ToString(second);
                        if (dataAndTime.m_selfDefDate.inSecStr != "" && second == Convert.ToInt32(dataAndTime.m_selfDefDate.inSecStr))
                        {
                            strInSec = dataAndTime.m_selfDefDate.defSecStr.Trim();
                        }

                        strText = strInHour + ":" + strInMin + ":" + strInSec;
                    }
                    else
                    {
                        // Pads each part to two digits, so 9:05:07 shows as "09:05:07".
                        strText = hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0') + ":" + second.ToString().PadLeft(2, '0');
                    }

                    break;
                case 7:
                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        string strInHour = Convert.ToString(hour);
                        if (dataAndTime.m_selfDefDate.inHourStr != "" && hour == Convert.ToInt32(dataAndTime.m_selfDefDate.inHourStr))
                        {
                            strInHour = dataAndTime.m_selfDefDate.defHourStr.Trim();
                        }

                        string strInMin = Convert.ToString(minute);
                        if (dataAndTime.m_selfDefDate.inMinStr != "" && minute == Convert.ToInt32(dataAndTime.m_selfDefDate.inMinStr))
                        {
                            strInMin = dataAndTime.m_selfDefDate.defMinStr.Trim();
                        }

                        strText = strInHour + ":" + strInMin;
                    }
                    else
                    {
                        strText = hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0');
                    }

                    break;

                case 8:

                    if (dataAndTime.m_selfDefDate.IsSelfDefDate)
                    {
                        string strInYear = Convert.ToString(year);
                        if (dataAndTime.m_selfDefDate.inYearStr != "" && year == Convert.ToInt32(dataAndTime.m_selfDefDate.inYearStr))
                        {
                            strInYear = dataAndTime.m_selfDefDate.defYearStr.Trim();
                        }

                        string strInMonth = Convert.ToString(month);
                        if (dataAndTime.m_selfDefDate.inMonthStr != "" && month == Convert.ToInt32(dataAndTime.m_selfDefDate.inMonthStr))
                        {
                            strInMonth = dataAndTime.m_selfDefDate.defMonthStr.Trim();
                        }

                        string strInDay = Convert.ToString(day);
                        if (dataAndTime.m_selfDefDate.inDayStr != "" && day == Convert.ToInt32(dataAndTime.m_selfDefDate.inDayStr))
                        {
                            strInDay = dataAndTime.m_selfDefDate.defDayStr.Trim();
                        }

                        string strInHour = Convert.ToString(hour);
                        if (dataAndTime.m_selfDefDate.inHourStr != "" && hour == Convert.ToInt32(dataAndTime.m_selfDefDate.inHourStr))
                        {
                            strInHour = dataAndTime.m_selfDefDate.defHourStr.Trim();
                        }

                        string strInMin = Convert.ToString(minute);
                        if (dataAndTime.m_selfDefDate.inMinStr != "" && minute == Convert.ToInt32(dataAndTime.m_selfDefDate.inMinStr))
                        {
                            strInMin = dataAndTime.m_selfDefDate.defMinStr.Trim();
                        }

                        string strInSec = Convert.ToString(second);
                        if (dataAndTime.m_selfDefDate.inSecStr != "" && second == Convert.ToInt32(dataAndTime.m_selfDefDate.inSecStr))
                        {
                            strInSec = dataAndTime.m_selfDefDate.defSecStr.Trim();
                        }

                        // Combines the custom-date and custom-time rules, each part tested on its
                        // own.
                        strText = strInYear + "/" + strInMonth + "/" + strInDay + " " + strInHour + ":" + strInMin + ":" + strInSec;
                    }
                    else
                    {
                        // The date parts stay unpadded while the time parts are padded to two
                        // digits.
                        strText = Convert.ToString(year) + "/" + Convert.ToString(month) + "/" +
                         Convert.ToString(day) + " " + hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0') + ":" + second.ToString().PadLeft(2, '0');
                    }
                    break;
                case 9:
                    // Ignores the custom-date rules and gives the three-digit day of the year.
                    strText = getSumDay(year, month, day);
                    break;
            }

            // Kept in the parameters so the last produced string is still available after the
            // call.
            dataAndTime.m_strDataTime = strText;

            return dataAndTime.m_strDataTime;
        }

        /// <summary>
        /// 从年月日中获取本年总天数
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <returns>该日期为该年的第几天</returns>
        private string getSumDay(int year, int month, int day)
        {
            int sumDay = 0;
            // Index 0 is 0, so summing indexes 0 up to month-1 gives the days in all months before
            // the current one.
            int[] days = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            // January and February come before any leap day, so their totals are direct. February
            // is 31 plus the day.
            if (month == 1)
            {
                sumDay = day;
            }
            else if (month == 2)
            {
                sumDay = 31 + day;
            }
            else
            {
                // Leap year: divisible by 4 but not by 100, unless divisible by 400. For example,
                // in a leap year 1 March gives 0+31+29+1 = 61, and in a common year it gives 60.
                if (((year % 4 == 0 && year % 100 != 0) || (year % 400 == 0)))
                {
                    days[2] = 29;
                }
                for (int i = 0; i < month; i++)
                {
                    sumDay = sumDay + days[i];
                }
                sumDay = sumDay + day;
            }

            // 5 becomes "005" and 61 becomes "061"; a three-digit total is returned as is.
            string strDay = sumDay.ToString(); // 补齐为 018 之类的 三位数
            if (strDay.Length == 1)
            {
                strDay = "00" + strDay;
            }
            else if (strDay.Length == 2)
            {
                strDay = "0" + strDay;
            }

            return strDay;
        }

        /// <summary>
        /// 判断两个字符串是否相等
        /// </summary>
        /// <param name="weekdayName">"星期一 或 星期二 或 星期三 或 星期四 或 星期五 或 星期六 或 星期天"</param>
        /// <param name="weekdayNumber">对应的数字 "1 或 2 或 3 或 4 或 5 或 6 或 7</param>
        /// <returns></returns>

        private bool IsWeekEqual(string weekdayName, string weekdayNumber)
        {
            // weekdayNumber is the weekday as a number from 1 (Monday) to 7. Both 星期日 and 星期天 map to 7. A
            // weekdayNumber that is not a number throws FormatException, and any other weekdayName returns false.
            switch (weekdayName)
            {
                case "星期一":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 1)
                    {
                        return true;
                    }
                    break;
                case "星期二":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 2)
                    {
                        return true;
                    }
                    break;
                case "星期三":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 3)
                    {
                        return true;
                    }
                    break;
                case "星期四":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 4)
                    {
                        return true;
                    }
                    break;
                case "星期五":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 5)
                    {
                        return true;
                    }
                    break;
                case "星期六":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 6)
                    {
                        return true;
                    }
                    break;
                case "星期日":
                case "星期天":
                    if (weekdayNumber != "" && Convert.ToInt32(weekdayNumber) == 7)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }
    }


    [Serializable]
    public class CFileLoad : CTextChange
    {
        /// <summary>
        /// Holds the list of loaded lines together with the base line, the per-mark offset and the
        /// mark count used to choose one of them.
        /// </summary>
        public stFileLoad FileLoad;

        public CFileLoad() { }

        public CFileLoad(int _textShapeType)
        {
            TextShapeType = _textShapeType;
            FileLoad = new stFileLoad();
        }

        // 计算读取文字的字符串
        public override string GetTextStr()
        {
            int nLine = FileLoad.m_nLineNumber + FileLoad.m_nOffsetNumber * (int)FileLoad.m_nCurrentMarkTimes;

            return FileLoad.m_fileStringList[nLine];
        }
    }
}
