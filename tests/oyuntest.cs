// What every test shares: the server stand-in on a loopback port that http_proxy points at, and
// the game started as the start does it, from scene 0, with each touch followed by its frames.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class oyuntest
{
    protected static sunucu server = baslat();
    protected engine oyun;
    protected StringWriter cikti = new StringWriter();

    static sunucu baslat()
    {
        TcpListener bos = new TcpListener(IPAddress.Loopback, 0);
        bos.Start();
        int port = ((IPEndPoint)bos.LocalEndpoint).Port;
        bos.Stop();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        Environment.SetEnvironmentVariable("no_proxy", null);
        return new sunucu(port);
    }

    public oyuntest()
    {
        server.kullanicilar.Clear();
        server.cekimler.Clear();
        Console.SetOut(cikti);
        yeniden();
    }

    // the app started anew; PlayerPrefs stay on the device only when kept
    protected void yeniden(bool kept = false)
    {
        oyun = new engine(start.scenes) { prefs = kept ? oyun.prefs : new System.Collections.Generic.Dictionary<string, string>() };
        oyun.load(0);
        oyun.settle();
    }

    protected void click(params string[] names)
    {
        foreach (string name in names)
        {
            oyun.click(name);
            oyun.settle();
        }
    }

    protected void type(string name, string text)
    {
        oyun.type(name, text);
        oyun.settle();
    }

    protected string text(string name)
    {
        return oyun.objects[name] is Text label ? label.text : ((InputField)oyun.objects[name]).text;
    }

    protected string texts(params string[] names)
    {
        return string.Join("|", names.Select(text));
    }

    protected bool shown(string name)
    {
        return ((Component)oyun.objects[name]).gameObject.activeSelf;
    }

    protected void register(string user, string pass)
    {
        type("userinput", user);
        type("passwordinput", pass);
        click("registeri");
    }

    protected void login(string user, string pass)
    {
        type("userinputl", user);
        type("passwordinputl", pass);
        click("registeril");
    }

    // from scene 0 to the panel, scene 2
    protected void girisyap(string user)
    {
        register(user, "sifre");
        login(user, "sifre");
    }

    // the safe's code as the game holds it
    protected string kod()
    {
        mekanizma m = (mekanizma)oyun.scene;
        return m.num1sayi + m.num2sayi + m.num3sayi + m.num4sayi;
    }

    protected void gir(string code)
    {
        click(code.Select(c => "btn" + c).ToArray());
        click("baks");
    }

    protected static string yanlis(string code)
    {
        return new string(code.Select(c => (char)('0' + (c - '0' + 1) % 10)).ToArray());
    }
}
