using System;
using System.IO;

namespace FENLEVIA.UserClient
{
    static class Program
    {
        /// <summary>
        /// 登录：用命令行给出的或已记住的用户名和密码
        /// </summary>
        /// <param name="args">[userName password]</param>
        static void Main(string[] args)
        {
            AttributeControlMap user = new AttributeControlMap();
            if (args.Length >= 2)
            {
                user.UserName = args[0];
                user.Password = args[1];
                user.Save();
            }

            if (string.IsNullOrEmpty(user.UserName))
            {
                Console.WriteLine(HttpHelper.GetTxt(ServerList.Register));
                return;
            }

            string reply = HttpHelper.Post(ServerList.LoginIn, string.Format("UserName={0}&Password={1}",
                Uri.EscapeDataString(user.UserName), Uri.EscapeDataString(user.Password)));
            if (reply.Length == 0)
                reply = "Login failed: no answer from " + ServerList.LoginIn;

            new Log(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", DateTime.Now.ToString("yyyyMMdd") + ".log")).log(reply);
            Console.WriteLine(reply);
        }
    }
}
