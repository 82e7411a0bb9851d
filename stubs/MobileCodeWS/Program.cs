// Replacement for the phone-number web service that MainPage calls (MobileCodeWS.asmx/getMobileCodeInfo):
// it works out where a number is registered from a small table of sample number segments.
using System.Text;

var segments = new Dictionary<string, string>
{
    ["1380013"] = "北京 北京 移动全球通卡",
    ["1391234"] = "上海 上海 移动神州行卡",
    ["1862012"] = "广东 广州 联通如意通卡",
    ["1330571"] = "浙江 杭州 电信CDMA卡",
    ["1502801"] = "四川 成都 移动动感地带卡",
};

var app = WebApplication.Create(args);
app.MapGet("/WebServices/MobileCodeWS.asmx/getMobileCodeInfo", (string? mobileCode) =>
{
    var code = mobileCode ?? "";
    var text = code.Length != 11 || !code.All(char.IsAsciiDigit) ? "手机号码错误"
        : code + "：" + (segments.TryGetValue(code[..7], out var place) ? place : "没有此号码记录");
    return Results.Text("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<string xmlns=\"http://WebXml.com.cn/\">" + text + "</string>",
        "text/xml", Encoding.UTF8);
});
app.Run();
