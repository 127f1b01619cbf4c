/*
 * Keeps the program's display texts in static string properties and loads them from a per-language
 * INI file in a Language folder. Loading stores the language name, points one shared INI helper at
 * the file that FileName builds, and reads each property from section "lang" under keys MSG0001
 * upward, each with a built-in default. When that file does not exist yet, CreateFile writes the
 * loaded values back under the same keys. Loading must therefore run before CreateFile or any
 * write. ReLoad repeats Loading for the current language, and LangList offers the file names found
 * in the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace Project
{
    public static class Lang
    {
        
        /// <summary>
        /// Created by the first Loading and repointed with SetFileName on later calls; CreateFile
        /// and SetINIValue use it without a null check, so Loading has to run first.
        /// </summary>
        static priteVex.INIHelper iniHelper = null;

        /// <summary>
        /// Empty means the default folder, which the Path getter fills in and creates on its first
        /// read.
        /// </summary>
        static string _path = "";
        /// <summary>
        /// Empty or whitespace makes SelectedLang report "kor".
        /// </summary>
        static string _selectedLang = "";

        public static string 확인 { get; set; }
        public static string 종료하시겠습니까 { get; set; }
        public static string 오류 { get; set; }
        public static string 아니오 { get; set; }
        public static string 예 { get; set; }
        public static string 등록된LOT가아닙니다 { get; set; }
        public static string 바코드가일치하지않습니다 { get; set; }
        public static string 바코드가일치합니다 { get; set; }
        public static string 입력접점오류 { get; set; }
        public static string 등록되지않은사원번호입니다 { get; set; }
        public static string 검색종료일자가시작일보다작습니다 { get; set; }
        public static string 파일을확인하시겠습니까 { get; set; }
        public static string 바코드를입력하세요 { get; set; }
        public static string 동일한바코드가입력되었습니다 { get; set; }
        public static string 입력완료 { get; set; }
        public static string 메뉴_초기화 { get; set; }
        public static string 메뉴_로그인 { get; set; }
        public static string 메뉴_로그아웃 { get; set; }
        public static string 메뉴_결과보기 { get; set; }

        public static string 메뉴_모델편집 { get; set; }
        public static string 메뉴_설정 { get; set; }
        public static string Result { get; set; }
        public static string Log { get; set; }
        public static string History { get; set; }
        public static string 작업시작조건이충족되지않았습니다 { get; set; }

        public static string 로그인이필요합니다 { get; set; }
        public static string NotRegistUser { get; set; }
        public static string NoData { get; set; }
        public static string Exit { get; set; }


        /// <summary>
        /// Writes the current property values as keys MSG0001 upward. A key's number comes only
        /// from its position, so this order must match the order in Loading, and moving or
        /// inserting one line shifts every later key. Example: the sixth call runs with i = 6 and
        /// writes MSG0006.
        /// </summary>
        public static void CreateFile()
        {
            iniHelper.CreateFile();
            int i = 1;
            SetINIValue(String.Format("MSG{0:0000}", i++), 종료하시겠습니까);
            SetINIValue(String.Format("MSG{0:0000}", i++), 확인);
            SetINIValue(String.Format("MSG{0:0000}", i++), 오류);
            SetINIValue(String.Format("MSG{0:0000}", i++), 아니오);
            SetINIValue(String.Format("MSG{0:0000}", i++), 예);
            SetINIValue(String.Format("MSG{0:0000}", i++), 등록된LOT가아닙니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), 바코드가일치하지않습니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), 바코드가일치합니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), 입력접점오류);
            SetINIValue(String.Format("MSG{0:0000}", i++), 등록되지않은사원번호입니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), 검색종료일자가시작일보다작습니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), 파일을확인하시겠습니까);
            SetINIValue(String.Format("MSG{0:0000}", i++), 바코드를입력하세요);
            SetINIValue(String.Format("MSG{0:0000}", i++), 동일한바코드가입력되었습니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), 입력완료);
            SetINIValue(String.Format("MSG{0:0000}", i++), 메뉴_결과보기);
            SetINIValue(String.Format("MSG{0:0000}", i++), 메뉴_로그아웃);
            SetINIValue(String.Format("MSG{0:0000}", i++), 메뉴_로그인);
            SetINIValue(String.Format("MSG{0:0000}", i++), 메뉴_모델편집);
            SetINIValue(String.Format("MSG{0:0000}", i++), 메뉴_설정);
            SetINIValue(String.Format("MSG{0:0000}", i++), 메뉴_초기화);
            SetINIValue(String.Format("MSG{0:0000}", i++), Result);
            SetINIValue(String.Format("MSG{0:0000}", i++), Log);
            SetINIValue(String.Format("MSG{0:0000}", i++), History);
            SetINIValue(String.Format("MSG{0:0000}", i++), 작업시작조건이충족되지않았습니다);

            SetINIValue(String.Format("MSG{0:0000}", i++), 로그인이필요합니다);
            SetINIValue(String.Format("MSG{0:0000}", i++), NotRegistUser);
            SetINIValue(String.Format("MSG{0:0000}", i++), NoData);
            SetINIValue(String.Format("MSG{0:0000}", i++), Exit);

            iniHelper.Flush();
            
        }

        /// <summary>
        /// 언어파일을 로딩합니다.
        /// </summary>
        public static bool Loading(string langName)
        {
            // Stored before the helper is touched, because FileName is built from it.
            SelectedLang = langName;
            if (iniHelper == null) iniHelper = new priteVex.INIHelper(FileName);
            else iniHelper.SetFileName(FileName);
            // Each read falls back to its default when the key is missing. GetINIValue returns the
            // default for every key while the file does not exist, so the first Loading of a new
            // language fills all properties with these defaults.
            int i = 1;
            종료하시겠습니까 = GetINIValue(String.Format("MSG{0:0000}", i++), "종료하시겠습니까?");
            확인 = GetINIValue(String.Format("MSG{0:0000}", i++), "확인");
            오류 = GetINIValue(String.Format("MSG{0:0000}", i++), "오류");
            아니오 = GetINIValue(String.Format("MSG{0:0000}", i++), "아니오");
            예 = GetINIValue(String.Format("MSG{0:0000}", i++), "예");
            등록된LOT가아닙니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "This is not the registered LOT.");
            바코드가일치하지않습니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "Barcode mismatch.");
            바코드가일치합니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "Barcode OK");
            입력접점오류 = GetINIValue(String.Format("MSG{0:0000}", i++), "Input Relay State Error");
            등록되지않은사원번호입니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "This User number is not registered.");
            검색종료일자가시작일보다작습니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "The end date is smaller than the start date");
            파일을확인하시겠습니까 = GetINIValue(String.Format("MSG{0:0000}", i++), "Do you want to check the file?");
            바코드를입력하세요 = GetINIValue(String.Format("MSG{0:0000}", i++), "Please enter a barcode.");
            동일한바코드가입력되었습니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "The same barcode has been entered");
            입력완료 = GetINIValue(String.Format("MSG{0:0000}", i++), "Input complete");
            메뉴_결과보기 = GetINIValue(String.Format("MSG{0:0000}", i++), "HISTORY");
            메뉴_로그아웃 = GetINIValue(String.Format("MSG{0:0000}", i++), "LOGOUT");
            메뉴_로그인 = GetINIValue(String.Format("MSG{0:0000}", i++), "LOGIN");
            메뉴_모델편집 = GetINIValue(String.Format("MSG{0:0000}", i++), "MOD");
            메뉴_설정 = GetINIValue(String.Format("MSG{0:0000}", i++), "SET");
            메뉴_초기화 = GetINIValue(String.Format("MSG{0:0000}", i++), "RESET");
            Result = GetINIValue(String.Format("MSG{0:0000}", i++), "Result");
            Log = GetINIValue(String.Format("MSG{0:0000}", i++), "Log");
            History = GetINIValue(String.Format("MSG{0:0000}", i++), "History");
            작업시작조건이충족되지않았습니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "Input sensor condition not completed.");
            로그인이필요합니다 = GetINIValue(String.Format("MSG{0:0000}", i++), "Login is required.");
            NotRegistUser = GetINIValue(String.Format("MSG{0:0000}", i++), "Not a registered user.");
            NoData = GetINIValue(String.Format("MSG{0:0000}", i++), "Not Data");
            Exit = GetINIValue(String.Format("MSG{0:0000}", i++), "EXIT");
            // The missing file is created only after the properties hold values, so a new language
            // file starts as a copy of the defaults. An existing file is not rewritten here, and
            // the method returns true in every case.
            if (!isExist()) CreateFile();
            return true;
        }

        public static bool ReLoad()
        {
            // Uses the stored language, or "kor" when none has been set.
            return Loading(SelectedLang);
        }

        private static string GetINIValue(string key, string def = "")
        {
            // Checked for every key, so a missing file yields the default without asking the
            // helper.
            if (!File.Exists(FileName)) return def;
            string result = iniHelper.GetData("lang", key, def);
            return result;
        }

        private static void SetINIValue(string key, string value)
        {
            iniHelper.SetData("lang", key, value);
        }


        public static bool isExist()
        {
            return File.Exists(FileName);             
        }

        /// <summary>
        /// The getter returns the raw stored value, which may already end in ".ini" when it came
        /// from LangList.
        /// </summary>
        public static string SelectedLang
        {
            get
            {

                if (string.IsNullOrWhiteSpace(_selectedLang))
                {
                    return "kor";
                }
                else
                {
                    string temp = Path + @"\" + _selectedLang + ".ini";
                    return _selectedLang;
                }
            }
            set
            {
                _selectedLang = value;
            }
        }

        /// <summary>
        /// The default is the application base directory plus "Language", and that directory is
        /// created on the first read that computes it. A value assigned through the setter is used
        /// as given and is not created.
        /// </summary>
        public static string Path
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_path))
                {
                    _path = AppDomain.CurrentDomain.BaseDirectory + @"\" + @"Language";
                    if (!Directory.Exists (_path)) Directory.CreateDirectory (_path); 
                }
                return _path;
            }
            set
            {
                _path = value;
            }

        }

        /// <summary>
        /// Scans the folder again on every read and returns bare file names with extension, such as
        /// kor.ini, cut after the last backslash. Reading Path first creates the default folder, so
        /// an empty folder gives an empty list.
        /// </summary>
        public static List<string> LangList
        {
            get
            {
                List<string> results = new List<string>();
                if (Directory.Exists(Path))
                {
                    string[] ls = Directory.GetFiles(Path, "*.ini");
                    foreach (string s in ls)
                    {
                        results.Add(s.Substring(s.LastIndexOf("\\") + 1));
                    }
                }
                return results;

            }

        }

        /// <summary>
        /// Joins Path and SelectedLang and appends ".ini" only when the lower-cased name contains
        /// no ".ini" anywhere, so "kor" becomes "kor.ini" and "kor.ini" from LangList stays
        /// unchanged. The Replace collapses the doubled backslash that appears when the base
        /// directory already ends in one.
        /// </summary>
        public static string FileName
        {
            get
            {
                string s = Path + @"\" + SelectedLang;
                if (s.ToLower().LastIndexOf(".ini") == -1) s += ".ini";
                return s.Replace(@"\\", "\\");
            }
        }
    }
}
