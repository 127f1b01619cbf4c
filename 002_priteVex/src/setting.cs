/*
 * Saves the public properties of a derived settings object to an XML file and reads them back,
 * finding each property through reflection on its get_ accessor and using the property name as the
 * key in an XMLHelper. Load builds the helper for the current filename. It then converts each
 * stored string back to the property's type by the lowercased runtime type name, calls the
 * matching set_ method, and finally calls AfterLoad. Save does the reverse: it formats each value
 * as text, creates the file if needed, saves it and calls AfterSave. Because Xml is assigned only
 * inside Load, Load has to run before Save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace priteVex
{
    /// <summary>
    /// Setting.xml 파일에서 프로퍼티 값을 읽고 쓰는 기능을 담당합니다.
    /// </summary>
    public abstract class Setting
    {
        /// <summary>
        /// Setting.Xml 파일을 액세스하기 위한 Helper 객체 입니다.
        /// </summary>
        public XMLHelper Xml;

        /// <summary>
        /// 설정을 파일에서 읽어들인 후 실행되는 함수 추상화 입니다.
        /// </summary>
        public abstract void AfterLoad();
        /// <summary>
        /// 설정을 파일에 저장한 후 실행되는 함수 추상화 입니다.
        /// </summary>
        public abstract void AfterSave();

        /// <summary>
        /// 설정이 저장된 filename을 얻거나 설정합니다.(Directory 경로를 포함한 파일명입니다.)
        /// </summary>
        public string filename = string.Empty;

        /// <summary>
        /// Setting 객체를 초기화 합니다.
        /// </summary>
        public Setting()
        {
            // The default location is the file Setting.xml in the application's base directory,
            // and Load(string) replaces it.
            filename = AppDomain.CurrentDomain.BaseDirectory + "Setting.xml";
        }

        /// <summary>
        /// 지정된 파일을 설정 파일로 간주하고 읽어들입니다.
        /// </summary>
        /// <param name="_file"></param>
        public void Load(string _file)
        {
            // The new path is stored before loading because Load builds its helper from filename,
            // and a later Save writes through that same helper.
            filename = _file;
            Load();
        }

        /// <summary>
        /// 형식화된 문자열을 반환합니다.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds a readable dump with a header carrying the current time to the millisecond,
            // followed by one "Name(DisplayName) = value" line per listed property.
            System.Text.StringBuilder a = new System.Text.StringBuilder();
            a.AppendLine("\r\n==============");
            a.AppendLine("Setting Data List");
            a.AppendLine("Print Time : " + DateTime.Now.ToString("yy-MM-dd HH:mm:ss.fff"));
            a.AppendLine("==============");

            // TypeDescriptor reports component-model metadata such as Browsable, ReadOnly and
            // DisplayName, which the loop below uses to filter and label each line.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            string strValue = string.Empty;



            foreach (PropertyDescriptor Item in properties)
            {
                // A property is listed only if the type exposes a public get_ method for it;
                // properties without one are skipped before any attribute is checked.
                MethodInfo infos = GetType().GetMethod("get_" + Item.Name);
                if (infos == null) continue;
                // Only browsable, writable properties reach the output.
                if (Item.IsBrowsable == false || Item.IsReadOnly == true) continue;
                object obj = GetType().GetMethod("get_" + Item.Name).Invoke(this, null);
                // A null value prints as nothing after the equals sign rather than as the word
                // null.
                string str = obj == null ? string.Empty : obj.ToString();
                // DisplayName falls back to the property name when no DisplayName attribute is
                // set, so a plain property prints as Name(Name) = value.
                a.AppendLine(string.Format("{0}({1}) = {2}", Item.Name, Item.DisplayName, str));
            }

            return a.ToString();
        }
        /// <summary>
        /// 나만의 MessageBox호출 모듈
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="KeyName"></param>
        private void MsgE(string msg, string KeyName)
        {
            // Shows a modal error box whose caption wraps KeyName as "확인(KeyName)". It blocks
            // until dismissed, so a file with several bad values shows one box per value during
            // Load.
            MessageBox.Show(msg, "확인(" + KeyName + ")", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// 특정 문자열이 숫자인지 확인합니다.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool IsNumeric(string input)
        {
            double test;
            // Accepts anything double.TryParse accepts under the current culture, so "1.5", "-3"
            // and "1e5" all pass. Load uses it as the check for integer, decimal and floating
            // types alike.
            return double.TryParse(input, out test);
        }
        /// <summary>
        /// 특정 문자열이 int 범위의 정수인지 확인합니다.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool IsInteger(string input)
        {
            int test;
            // Stricter than IsNumeric: "1.5" or a value beyond the int range fails. Load uses it
            // to check the parts of Padding, Rectangle, Point and Size.
            return int.TryParse(input, out test);
        }
        /// <summary>
        /// 지정된 파일명으로 설정값을 저장합니다.
        /// </summary>
        public void Save()
        {
            Type type = GetType();

            // GetMethods returns public methods, including inherited ones, so every public
            // property getter of the derived class is written, and non-public properties are not.
            MethodInfo[] methodinfos = type.GetMethods();

            for (int index = 0; index < methodinfos.Length; index++)
            {
                MethodInfo methodinfo = methodinfos[index];
                ParameterInfo[] paramers = methodinfo.GetParameters();

                // Only methods named get_ are handled, which limits the loop to property getters;
                // setters and ordinary methods are ignored.
                if (methodinfo.Name.StartsWith("get_"))
                {
                    // Stripping the four-character "get_" prefix gives the property name, which is
                    // the key used both here and in Load.
                    string PropertyName = methodinfo.Name.Substring(4);
                    string methodname = methodinfo.Name;
                    // The lowercased simple type name picks the format; for example, a Color
                    // property gives "color". Types without a branch below keep their ToString
                    // text.
                    string typeconvname = methodinfo.ReturnType.Name.ToLower();
                    object value = GetType().GetMethod(methodname).Invoke(this, null); ;
                    // A null value is stored as an empty string, and Load handles an empty string
                    // per type; for example, numbers come back as 0.
                    string strvalue = value == null ? string.Empty : value.ToString();
                    if (typeconvname == "padding")
                    {
                        Padding v = (Padding)value;
                        // Structured types are stored as comma-separated parts in a fixed order,
                        // which the Split(',') calls in Load read back by position;
                        // Padding(1,2,3,4) is stored as "1,2,3,4".
                        strvalue = string.Format("{0},{1},{2},{3}", v.Left, v.Top, v.Right, v.Bottom);
                    }
                    else if (typeconvname == "rectangle")
                    {
                        Rectangle v = (Rectangle)value;
                        strvalue = string.Format("{0},{1},{2},{3}", v.X, v.Y, v.Width, v.Height);
                    }
                    else if (typeconvname == "rectanglef")
                    {
                        RectangleF v = (RectangleF)value;
                        strvalue = string.Format("{0},{1},{2},{3}", v.X, v.Y, v.Width, v.Height);
                    }
                    else if (typeconvname == "boolean")
                    {
                        bool b = (bool)value;
                        // Booleans are stored as "1" or "0", the only two strings Load accepts for
                        // a boolean.
                        strvalue = (b ? "1" : "0");
                    }
                    else if (typeconvname == "color")
                    {
                        Color v = (Color)value;
                        // Colors are stored as their 32-bit ARGB integer, so opaque red (alpha
                        // 255, red 255) becomes -65536, and Color.FromArgb in Load turns that back
                        // into the same components.
                        strvalue = v.ToArgb().ToString();
                    }
                    else if (typeconvname == "point")
                    {
                        Point v = (Point)value;
                        strvalue = string.Format("{0},{1}", v.X, v.Y);
                    }
                    else if (typeconvname == "pointf")
                    {
                        PointF v = (PointF)value;
                        strvalue = string.Format("{0},{1}", v.X, v.Y);
                    }
                    else if (typeconvname == "size")
                    {
                        Size v = (Size)value;
                        strvalue = string.Format("{0},{1}", v.Width, v.Height);
                    }
                    else if (typeconvname == "sizef")
                    {
                        SizeF v = (SizeF)value;
                        strvalue = string.Format("{0},{1}", v.Width, v.Height);
                    }
                    else if (typeconvname == "datetime" || typeconvname == "date")
                    {
                        DateTime v = (DateTime)value;
                        // Only second precision is kept, so milliseconds are dropped and the
                        // property comes back at the whole second after a reload.
                        strvalue = string.Format("{0}", v.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    // Every getter's value is written under its property name before the file step
                    // below runs.
                    Xml[PropertyName] = strvalue;
                }
            }

            // If the helper reports that the file does not exist, it is created before the save.
            if (Xml.Exist() == false)
            {
                Xml.CreateFile();
            }
            Xml.Save();
            // AfterSave runs only after Xml.Save returns without throwing.
            AfterSave();
        }
        /// <summary>
        /// 지정된 파일명에서 설정값을 불러옵니다.
        /// </summary>
        public void Load()
        {
            // A new helper is created on each Load and replaces any previous one. Save later
            // writes through this instance, so the path in effect is the filename set when Load
            // last ran.
            Xml = new XMLHelper(filename);
            Type type = GetType();
            // A property type with no matching branch below is not read and keeps its current
            // value.
            MethodInfo[] methodinfos = type.GetMethods();
            for (int index = 0; index < methodinfos.Length; index++)
            {
                MethodInfo methodinfo = methodinfos[index];
                ParameterInfo[] paramers = methodinfo.GetParameters();

                if (methodinfo.Name.StartsWith("get_"))
                {
                    string PropertyName = methodinfo.Name.Substring(4);
                    string methodname = methodinfo.Name;
                    string typeconvname = methodinfo.ReturnType.Name.ToLower();
                    // This is the raw stored text for the property; each branch below decides how
                    // an empty or malformed value is handled.
                    string Data = Xml[PropertyName];
                    if (typeconvname == "string")
                    {
                        try
                        {
                            // Strings are assigned as read, with no check. Every setter call sits
                            // in a try with an empty catch, so a property without a public setter
                            // (GetMethod returns null) or with a setter that throws is skipped and
                            // keeps its current value.
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { Data });
                        }
                        catch { }
                    }
                    else if (typeconvname == "padding" && !string.IsNullOrEmpty(Data))
                    {
                        // This branch is reached only for non-empty text, so an empty Padding
                        // leaves the property unchanged, whereas empty numeric values become 0.
                        string[] arr = Data.Split(',');

                        // The text must split into exactly four int parts; "1,2,3" or "1,a,3,4" is
                        // reported and replaced by all zeros.
                        if (arr.Length != 4 || !IsInteger(arr[0]) || !IsInteger(arr[1]) || !IsInteger(arr[2]) || !IsInteger(arr[3]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0,0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0", "0", "0" };
                        }
                        // The parts are read as left, top, right, bottom, the order Save writes
                        // them in.
                        Padding pd = new Padding(int.Parse(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]), int.Parse(arr[3]));
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { pd });
                        }
                        catch { }
                    }
                    else if (typeconvname == "boolean" && (Data == "1" || Data == "0"))
                    {
                        // Only the exact strings "1" and "0" reach this branch; "true", an empty
                        // value or any other text leaves the property at its current value without
                        // a message.
                        bool b = (bool)(Data == "1");
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { b });
                        }
                        catch { }
                    }
                    else if (typeconvname == "color" && !string.IsNullOrEmpty(Data))
                    {
                        int n = 0;
                        Color clr = Color.Black;
                        // Non-integer color text is reported and the property becomes black, while
                        // empty text skips this branch and leaves the property unchanged.
                        if (!Int32.TryParse(Data, out n))
                        {
                            MsgE("설정값의 값이 잘못되어 검정색(0) 으로 설정합니다", PropertyName);
                        }
                        else
                        {
                            // The integer is read as ARGB, so -16777216 (alpha 255, no red, green
                            // or blue) gives opaque black.
                            clr = Color.FromArgb(n);
                        }

                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { clr });
                        }
                        catch { }
                    }
                    else if (typeconvname == "rectangle")
                    {
                        // Data is not checked for null here. Each part must satisfy IsInteger
                        // before int.Parse, so a value such as "1.5" gets the default.
                        string[] arr = Data.Split(',');

                        if (arr.Length != 4 || !IsInteger(arr[0]) || !IsInteger(arr[1]) || !IsInteger(arr[2]) || !IsInteger(arr[3]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0,0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0", "0", "0" };
                        }
                        // After validation the four parts are parsed as x, y, width and height,
                        // matching the order Save writes.
                        Rectangle rect = new Rectangle(int.Parse(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]), int.Parse(arr[3]));

                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { rect });
                        }
                        catch { }
                    }
                    else if (typeconvname == "rectanglef")
                    {
                        string[] arr = Data.Split(',');

                        // RectangleF parts only need to pass IsNumeric, so "0.5,1,2.25,3" is
                        // accepted and each part is parsed with float.Parse.
                        if (arr.Length != 4 || !IsNumeric(arr[0]) || !IsNumeric(arr[1]) || !IsNumeric(arr[2]) || !IsNumeric(arr[3]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0,0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0", "0", "0" };
                        }
                        RectangleF rectf = new RectangleF(float.Parse(arr[0]), float.Parse(arr[1]), float.Parse(arr[2]), float.Parse(arr[3]));

                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { rectf });
                        }
                        catch (Exception) { }
                    }
                    else if (typeconvname == "point")
                    {
                        string[] arr = Data.Split(',');
                        // Point expects exactly two int parts; any other count or a fractional
                        // part falls back to (0,0) after a message.
                        if (arr.Length != 2 || !IsInteger(arr[0]) || !IsInteger(arr[1]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0" };
                        }
                        Point pt = new Point(int.Parse(arr[0]), int.Parse(arr[1]));
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { pt });
                        }
                        catch { }
                    }
                    else if (typeconvname == "pointf")
                    {
                        string[] arr = Data.Split(',');
                        // PointF parts only need to pass IsNumeric, so "1.5,2" is accepted.
                        if (arr.Length != 2 || !IsNumeric(arr[0]) || !IsNumeric(arr[1]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0" };
                        }
                        PointF ptf = new PointF(float.Parse(arr[0]), float.Parse(arr[1]));
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { ptf });
                        }
                        catch { }
                    }
                    else if (typeconvname == "size")
                    {
                        string[] arr = Data.Split(',');
                        // Size is read as width then height, with the same two-int-part rule as
                        // Point.
                        if (arr.Length != 2 || !IsInteger(arr[0]) || !IsInteger(arr[1]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0" };
                        }
                        Size sz = new Size(int.Parse(arr[0]), int.Parse(arr[1]));
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { sz });
                        }
                        catch { }
                    }
                    else if (typeconvname == "sizef")
                    {
                        string[] arr = Data.Split(',');
                        // SizeF accepts fractional parts such as "10.5,20" and falls back to (0,0)
                        // otherwise.
                        if (arr.Length != 2 || !IsNumeric(arr[0]) || !IsNumeric(arr[1]))
                        {
                            MsgE("설정값의 값이 잘못되어 기본값(0,0) 으로 설정합니다", PropertyName);
                            arr = new string[] { "0", "0" };
                        }
                        SizeF szf = new SizeF(float.Parse(arr[0]), float.Parse(arr[1]));
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { szf });
                        }
                        catch { }
                    }
                    else if (typeconvname == "single" || typeconvname == "float")
                    {
                        // Single is the runtime type name of float. Empty text becomes 0 silently,
                        // while non-numeric text is reported first and then becomes 0.
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                        }
                        try
                        {
                            // The parse runs inside the try, so if it throws, the exception is
                            // swallowed and the property keeps its value.
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { float.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "int16")
                    {
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                        }
                        try
                        {
                            // The IsNumeric check accepts any double text, so range and fractions
                            // are decided by short.Parse inside the try; for "40000" or "1.5" it
                            // throws, the exception is swallowed and the property keeps its
                            // current value.
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { short.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "uint16")
                    {
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                            else if (double.Parse(Data) < 0)
                            {
                                // For unsigned types, text that parses as a negative double, such
                                // as "-5", is reported and replaced by 0 before ushort.Parse runs.
                                MsgE("Unsinged 변수인데 음수(-)값이 입력되어있습니다. 기본값 0으로 복원됩니다.", PropertyName);
                                Data = "0";
                            }
                        }
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { ushort.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "double")
                    {
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                        }
                        try
                        {
                            // Doubles pass straight through once IsNumeric has accepted the text,
                            // so "2.5" or "1e3" is set as written.
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { double.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "uint64")
                    {
                        // UInt64 follows the same rules as UInt16: empty gives 0, non-numeric or
                        // negative text is reported and gives 0, and the parse itself runs inside
                        // the try.
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                            else if (double.Parse(Data) < 0)
                            {
                                MsgE("Unsinged 변수인데 음수(-)값이 입력되어있습니다. 기본값 0으로 복원됩니다.", PropertyName);
                                Data = "0";
                            }
                        }
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { ulong.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "int64")
                    {
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                        }
                        try
                        {
                            // Int64 text such as "1.5" passes IsNumeric but fails long.Parse
                            // inside the try, leaving the property unchanged.
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { long.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "int32")
                    {
                        // Int32 is the runtime name of int, and it follows the same empty,
                        // non-numeric and parse rules as the other signed types.
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                        }
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { int.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "uint32")
                    {
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                            else if (double.Parse(Data) < 0)
                            {
                                // A negative value such as "-1" is reported and becomes 0, so
                                // uint.Parse receives only non-negative text or text it rejects
                                // inside the try.
                                MsgE("Unsinged 변수인데 음수(-)값이 입력되어있습니다. 기본값 0으로 복원됩니다.", PropertyName);
                                Data = "0";
                            }
                        }
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { uint.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "byte")
                    {
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            byte v = 0;
                            // Byte text is checked with byte.TryParse itself, so the 0 to 255
                            // range is enforced up front: "300" or "-1" is reported and replaced
                            // by 0, unlike the types checked with IsNumeric.
                            if (byte.TryParse(Data, out v) == false)
                            {
                                MsgE(string.Format("byte 값{0}이 요구되었으나 해당 값은 올바르지 않습니다. 기본값 0으로 복원됩니다.", Data), PropertyName);
                                Data = "0";
                            }
                        }
                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { byte.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "datetime" || typeconvname == "date")
                    {
                        // DateTime lowercases to "datetime", and the "date" test matches only a
                        // type whose name is Date. An empty value falls back silently to the fixed
                        // default literal, while unparsable text is reported and gets the same
                        // default.
                        if (string.IsNullOrEmpty(Data))
                        {
                            Data = "1982-11-23";
                        }
                        else
                        {
                            DateTime v = new DateTime();
                            // TryParse here and DateTime.Parse below use the same current-culture
                            // rules, so text accepted here also parses below, including the
                            // yyyy-MM-dd HH:mm:ss form that Save writes.
                            bool IsDateTimeparsing = DateTime.TryParse(Data, out v);
                            if (IsDateTimeparsing == false)
                            {
                                string Msgstr = "다음 날짜시간데이터({0})가 오류가 있어서 기본값(1982-11-23)으로 복원됩니다";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "1982-11-23";
                            }
                        }

                        try
                        {
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { DateTime.Parse(Data) });
                        }
                        catch { }
                    }
                    else if (typeconvname == "decimal")
                    {
                        // Decimal follows the numeric pattern: empty text becomes 0, non-numeric
                        // text is reported and then becomes 0, and decimal.Parse inside the try
                        // sets the value.
                        if (string.IsNullOrEmpty(Data)) { Data = "0"; }
                        else
                        {
                            if (IsNumeric(Data) == false)
                            {
                                string Msgstr = "다음 데이터({0})가 숫자형태가 아니므로 기본값 0으로 복원됩니다.";
                                Msgstr = string.Format(Msgstr, Data);
                                MsgE(Msgstr, "확인(" + PropertyName + ")");
                                Data = "0";
                            }
                        }
                        try
                        {
                            // This is the last branch, so once it finishes, AfterLoad runs with
                            // every handled property already assigned.
                            GetType().GetMethod(Convert.ToString("set_") + PropertyName).Invoke(this, new object[] { decimal.Parse(Data) });
                        }
                        catch { }
                    }
                }

            }

            //읽기가 끝났음을 알림
            AfterLoad();
        }
    }
}
