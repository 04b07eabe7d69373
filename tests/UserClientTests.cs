using System;
using System.IO;
using DevApiStub;
using FENLEVIA.UserClient;
using Xunit;

public class UserClientTests
{
    static UserClientTests()
    {
        try { StubServer.Start(new Uri("https://" + FENLEVIA.UserClient.Properties.Settings.Default.Url).Port); }
        catch (System.ComponentModel.Win32Exception) { } // the stand-in started as the README says already listens there
    }

    [Fact]
    public void Log_AppendsLines_InFolderItCreates()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "log", "a.log");
        Log log = new Log(file);
        log.log("one");
        log.log("two");
        Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(file));
    }

    [Fact]
    public void Log_PathThatCannotBeOpened_DoesNotThrow()
    {
        new Log(Path.GetTempPath()).log("x");
    }

    [Fact]
    public void Post_LoginIn_ReturnsUnquotedReply_AndSendsCookieBack()
    {
        HttpHelper.ClientCookie = null;
        string first = HttpHelper.Post(ServerList.LoginIn, "UserName=alice&Password=secret");
        string second = HttpHelper.Post(ServerList.LoginIn, "UserName=alice&Password=secret");
        Assert.Equal("/DevApi/loginIn UserName=alice&Password=secret; session: new", first);
        Assert.EndsWith("session: yes", second);
        Assert.StartsWith("https://", ServerList.TopUp);
    }

    [Fact]
    public void GetTxt_DecodesGb2312Page()
    {
        Assert.Contains("欢迎注册", HttpHelper.GetTxt(ServerList.Register));
    }

    [Fact]
    public void NothingListening_GivesEmptyString()
    {
        Assert.Equal("", HttpHelper.Post("http://localhost:1/DevApi/loginIn", "UserName=alice"));
        Assert.Equal("", HttpHelper.GetTxt("http://localhost:1/UserRegister.html"));
    }

    [Fact]
    public void AttributeControlMap_SavedLogin_IsReadByNewOne()
    {
        string name = "alice" + Guid.NewGuid().ToString("N");
        AttributeControlMap saved = new AttributeControlMap();
        saved.UserName = name;
        saved.Password = "secret";
        saved.Save();
        AttributeControlMap read = new AttributeControlMap();
        Assert.Equal(name, read.UserName);
        Assert.Equal("secret", read.Password);
    }
}
