/*
 * Appends text lines to a log file, holds the HTTPS endpoint addresses built from the configured
 * host, keeps per-user login settings, and defines plain data models. Each call to log opens the
 * file, writes one line and closes it again, under a lock shared by every Log instance. The file's
 * parent directory is created once, when the Log is constructed. The endpoint strings are
 * formatted once, from the Url setting, when ServerList is first used.
 */
using System.IO;

namespace FENLEVIA.UserClient
{
   public class Log
    {
        /// <summary>
        /// Path given to the constructor; every log call opens this file by name.
        /// </summary>
        private string logFile;

        /// <summary>
        /// Replaced on every log call and closed before that call returns, so no writer stays open
        /// between calls.
        /// </summary>
        private StreamWriter writer;

        private FileStream fileStream = null;

        /// <summary>
        /// Any exception from creating the directory reaches the caller here, unlike failures
        /// inside log, which are swallowed.
        /// </summary>
        public Log(string fileName)
        {
            logFile = fileName;

            CreateDirectory(logFile);
        }

        /// <summary>
        /// 实例化锁
        /// </summary>
        private static object lockObj = new object();

        /// <summary>
        /// 写Log
        /// </summary>
        /// <param name="info"></param>
        public void log(string info)
        {
            try
            {
                // The lock object is static, so writes from all Log instances are serialized, even
                // when they target different files.
                lock (lockObj)
                {
                    FileInfo f = new FileInfo(logFile);
                    // A missing file is created new; an existing one is opened in Append mode, so
                    // earlier lines are kept and the new line goes at the end.
                    if (!f.Exists)
                    {
                        fileStream = f.Create();
                        writer = new StreamWriter(fileStream);
                    }
                    else
                    {
                        fileStream = f.Open(FileMode.Append, FileAccess.Write);
                        writer = new StreamWriter(fileStream);
                    }
                    try
                    {
                        writer.WriteLine(info);
                    }
                    finally
                    {
                        // Closing the writer after each line flushes it to disk and releases the
                        // file, so other instances or processes can open it between calls.
                        if (writer != null)
                        {
                            writer.Close();
                            writer.Dispose();
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                    }
                }
            }
            catch
            {
                //nothing todo .just for file open or create exception. 
            }
        }

        /// <summary>
        /// 如果目录不存在则创建目录
        /// </summary>
        /// <param name="infoPath"></param>
        public void CreateDirectory(string infoPath)
        {
            // Only the parent of the file path is created. For "logs\app.txt" that is the "logs"
            // folder, resolved against the current directory.
            DirectoryInfo dicinfo = System.IO.Directory.GetParent(infoPath);

            if (!dicinfo.Exists)
            {
                dicinfo.Create();
            }
        }
    }

   public class ServerList
   {
       public static readonly string LoginIn = string.Format("https://{0}/DevApi/loginIn", Properties.Settings.Default.Url);

       public static readonly string GetPhone = string.Format("https://{0}/DevApi/getMobilenum", Properties.Settings.Default.Url);

       public static readonly string GetMessage = string.Format("https://{0}/DevApi/getVcodeAndReleaseMobile", Properties.Settings.Default.Url);

       public static readonly string GetCategory = string.Format("https://{0}/DevApi/GetCategoryList", Properties.Settings.Default.Url);

       public static readonly string TopUp =string.Format("https://{0}/DevApi/TopUp", Properties.Settings.Default.Url);

       public static readonly string GetIncome = string.Format("https://{0}/DevApi/GetIncome", Properties.Settings.Default.Url);

       public static readonly string CancelPhone = string.Format("https://{0}/DevApi/cancelSMSRecvAll", Properties.Settings.Default.Url);

       public static readonly string AddBlack = string.Format("https://{0}/DevApi/addIgnoreList", Properties.Settings.Default.Url);

       public static readonly string Register = string.Format("https://{0}/UserRegister.html",Properties.Settings.Default.Url);

       public static readonly string CheckName = string.Format("https://{0}/CheckName.html",Properties.Settings.Default.Url);
   }

   /// <summary>
   /// Both properties read and write the settings indexer under their own names and are stored per
   /// user. Assigned values are kept only in memory until the settings object is saved.
   /// </summary>
   public class AttributeControlMap :System.Configuration.ApplicationSettingsBase
    {
       [System.Configuration.UserScopedSetting]
       public string UserName
       {
           get { return (string)this["UserName"]; }
           set { this["UserName"] = value; }
       }
       [System.Configuration.UserScopedSetting]
       public string Password
       {
           get { return (string)this["Password"]; }
           set { this["Password"] = value; }
       }

    }

   /// <summary>
   /// Fields of one category entry: its id, name, verification keyword, flag, price and whether it
   /// is marked as a favourite.
   /// </summary>
   public class ResponseCategory
    {
       /// <summary>
       /// 项目ID
       /// </summary>
       public int CategoryID { get; set; }

       /// <summary>
       /// 项目名称
       /// </summary>
       public string Name { get; set; }

       /// <summary>
       /// 验证关键字
       /// </summary>
       public string Keyword { get; set; }

       /// <summary>
       /// 项目标识
       /// </summary>
       public string Flag { get; set; }

       /// <summary>
       /// 费用
       /// </summary>
       public decimal Price { get; set; }

       /// <summary>
       /// 是否收藏
       /// </summary>
       public bool IsCollect { get; set; }
    }

    public class UserModel
    {
        public string Uid{ get; set; }
        public string InCome{ get; set; }
        public decimal Balance{ get; set; }
        public string Token{ get; set; }
        public int UsedMax{ get; set; }
    }

    public class UserConfig
    {
        public bool IsCopyPhone { get; set; }
        public bool IsCopySms { get; set; }
        public bool IsGetSms { get; set; }
        public bool IsReGetSms { get; set; }
        public int TimerSecond { get; set; }
        public int LastSecond { get; set; }
        public bool IsDraw { get; set; }
        public string Keyword { get; set; }
        public bool Flag { get; set; }
        public int Length { get; set; }
    }
}
