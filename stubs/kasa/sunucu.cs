// Stand-in for the game's PHP server under /kasa/: not the real server. It keeps its users in
// memory and answers www.gamesvc.example and www.solvatra.example as one server, reached through
// an http_proxy setting that points at its loopback port (usage: kasa PORT).
// Money follows from BP at one plain rate: 100 BP = 1 $.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;

public class kullanici
{
    public string pass, refkod, secu, refcode;
    public int bp;
}

public class sunucu
{
    public Dictionary<string, kullanici> kullanicilar = new Dictionary<string, kullanici>();
    public List<string> cekimler = new List<string>();
    // while set, every call fails with 500, as when the server's database is down
    public bool bozuk;
    HttpListener dinleyici = new HttpListener();

    public sunucu(int port)
    {
        dinleyici.Prefixes.Add("http://+:" + port + "/");
        dinleyici.Start();
        new Thread(dinle) { IsBackground = true }.Start();
    }

    static void Main(string[] args)
    {
        new sunucu(int.Parse(args[0]));
        Console.WriteLine("kasa server stand-in on port " + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    void dinle()
    {
        while (true)
        {
            HttpListenerContext c = dinleyici.GetContext();
            string cevap;
            lock (this)
            {
                cevap = bozuk ? "" : cevapla(c.Request.Url.AbsolutePath, c.Request.QueryString);
            }
            c.Response.StatusCode = bozuk ? 500 : 200;
            byte[] govde = Encoding.UTF8.GetBytes(cevap);
            c.Response.OutputStream.Write(govde, 0, govde.Length);
            c.Response.Close();
        }
    }

    string cevapla(string yol, NameValueCollection q)
    {
        string user = q["user"] ?? "";
        kullanicilar.TryGetValue(user, out kullanici k);
        switch (yol)
        {
            case "/kasa/register.php":
                if (k != null)
                {
                    return "var";
                }
                string refkod = q["ref"];
                kullanicilar[user] = new kullanici { pass = q["pass"], refkod = string.IsNullOrEmpty(refkod) ? "yok" : refkod, secu = q["secu"], refcode = Guid.NewGuid().ToString("N").Substring(0, 8) };
                return "ok";
            case "/kasa/login.php":
                return k != null && k.pass == q["pass"] ? "var" : "yok";
            case "/kasa/verial.php":
                if (q["tip"] == "secur")
                {
                    foreach (kullanici u in kullanicilar.Values)
                    {
                        if (u.secu == q["secur"])
                        {
                            return u.secu;
                        }
                    }
                    return "";
                }
                if (k == null)
                {
                    return "";
                }
                switch (q["tip"])
                {
                    case "bp":
                        return k.bp.ToString(CultureInfo.InvariantCulture);
                    case "refcode":
                        return k.refcode;
                    case "para":
                        return (k.bp / 100m).ToString(CultureInfo.InvariantCulture);
                }
                return "";
            case "/kasa/bpguncelle.php":
                if (k != null)
                {
                    k.bp += 200;
                }
                return "ok";
            case "/kasa/cekimyap.php":
                if (k != null)
                {
                    string cekim = "withdrawal: " + user + " " + q["mail"] + " " + k.bp + " BP";
                    cekimler.Add(cekim);
                    Console.WriteLine(cekim);
                    k.bp = 0;
                }
                return "ok";
        }
        return "";
    }
}
