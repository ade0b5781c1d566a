// The jobs that go through the server stand-in: register, login, the panel, withdraw, copy,
// breaking the safe and the game's win.
using System.Linq;
using UnityEngine;
using Xunit;

public class hesap : oyuntest
{
    [Fact]
    public void kayit_referansli_ve_referanssiz_sunucuya_yaziliyor()
    {
        type("refinput", "KOD1");
        // The typed referral is stored as refkod; registering opens login (1) and writes the
        // registeroke1234xxx pref.
        register("ali", "sifre");
        Assert.Equal(1, oyun.index);
        Assert.Equal("regoke1234xxx", oyun.prefs["registeroke1234xxx"]);
        kullanici ali = server.kullanicilar["ali"];
        // A new account holds the password, the referral, this device's
        // SystemInfo.deviceUniqueIdentifier and 0 BP.
        Assert.Equal("sifre|KOD1|" + SystemInfo.deviceUniqueIdentifier + "|0", ali.pass + "|" + ali.refkod + "|" + ali.secu + "|" + ali.bp);
        yeniden();
        register("veli can", "s 2");
        Assert.Equal(1, oyun.index);
        // Without a referral "yok" is stored, spaces in names and passwords are kept, and each
        // account gets its own refcode.
        Assert.Equal("s 2|yok", server.kullanicilar["veli can"].pass + "|" + server.kullanicilar["veli can"].refkod);
        Assert.NotEqual(ali.refcode, server.kullanicilar["veli can"].refcode);
    }

    [Fact]
    public void kayit_bos_alan_ve_alinmis_kullanici_adi()
    {
        type("refinput", "KOD1");
        click("registeri");
        Assert.True(shown("userim") && shown("passwordim"));
        type("passwordinput", "sifre");
        // With only the password filled, nothing reaches the server either.
        click("registeri");
        Assert.Empty(server.kullanicilar);
        Assert.Equal(0, oyun.index);
        // While server.bozuk is set, registration fails: the screen stays at 0 and the pref is not
        // written.
        server.bozuk = true;
        register("ali", "sifre");
        server.bozuk = false;
        Assert.Equal(0, oyun.index);
        Assert.False(oyun.prefs.ContainsKey("registeroke1234xxx"));
        register("ali", "sifre");
        yeniden();
        // Reusing a name puts "Error Username!" in the name field and keeps the first account's
        // password.
        register("ali", "baska");
        Assert.Equal(0, oyun.index);
        Assert.Equal("Error Username!", text("userinput"));
        Assert.True(shown("userim"));
        Assert.Equal("sifre", server.kullanicilar["ali"].pass);
    }

    [Fact]
    public void kayit_ekrani_bilinen_cihazda_referansi_gizliyor_kayitliyi_girise_yolluyor()
    {
        Assert.True(shown("refinput") && shown("refe"));
        register("ali", "sifre");
        // After registering from this device, kept: true opens login directly, while a plain
        // restart stays on register but hides the referral fields.
        yeniden(kept: true);
        Assert.Equal(1, oyun.index);
        yeniden();
        Assert.Equal(0, oyun.index);
        Assert.False(shown("refinput") || shown("refe"));
    }

    [Fact]
    public void giris_bos_alan_yanlis_ve_dogru_sifre()
    {
        register("ali", "sifre");
        click("registeril");
        Assert.True(shown("useriml") && shown("passwordiml"));
        login("ali", "yanlis");
        // A wrong password writes errors into both inputs and stays on login; the right one opens
        // the panel and saves the name as usernamex.
        Assert.Equal("Error Username!|Or Password Error", texts("userinputl", "passwordinputl"));
        Assert.Equal(1, oyun.index);
        login("ali", "sifre");
        Assert.Equal(2, oyun.index);
        Assert.Equal("ali", oyun.prefs["usernamex"]);
    }

    [Fact]
    public void panel_sunucudaki_hesabi_gosteriyor()
    {
        register("ali", "sifre");
        server.kullanicilar["ali"].bp = 650;
        login("ali", "sifre");
        // Balances convert at 100 BP per dollar, so 650 BP shows as 6.5.
        Assert.Equal("ali|650|" + server.kullanicilar["ali"].refcode + "|6.5", texts("useradi", "bpp", "serial", "param"));
    }

    [Fact]
    public void para_cekme_bos_alanlar_ve_5_dolar_alti()
    {
        register("ali", "sifre");
        server.kullanicilar["ali"].bp = 300;
        login("ali", "sifre");
        click("wi");
        Assert.True(shown("er1") && shown("er2"));
        type("payp", "ali@example.com");
        // 300 BP is $3, under the $5 minimum, so the button text changes and nothing is deducted;
        // 4.2 seconds later it reads "Withdraw" again, and with 600 BP one filled payout field is
        // enough to send a request.
        click("wi");
        Assert.Equal("Min Amount 5$", text("widt"));
        Assert.Equal(300, server.kullanicilar["ali"].bp);
        server.kullanicilar["ali"].bp = 600;
        oyun.wait(4.2);
        Assert.Equal("Withdraw", text("widt"));
        Assert.Empty(server.cekimler);
        click("wi");
        Assert.Single(server.cekimler);
    }

    [Fact]
    public void para_cekme_5_dolar_ve_ustu_talep_gonderiyor()
    {
        register("ali", "sifre");
        server.kullanicilar["ali"].bp = 600;
        login("ali", "sifre");
        type("papa", "TR12 3456");
        server.bozuk = true;
        click("wi");
        server.bozuk = false;
        // A failed server call changes nothing: 600 BP ($6) stays and no message shows.
        Assert.Equal("600|6", texts("bpp", "param"));
        Assert.False(shown("hata"));
        click("wi");
        // The request joins username, payout text and amount with "zz", then adds the BP; the
        // whole balance is withdrawn.
        Assert.Equal("withdrawal: ali zzTR12 3456zz600zz 600 BP", Assert.Single(server.cekimler));
        Assert.Equal("0|0|Payment will be made within 48 hours", texts("bpp", "param", "hata"));
        Assert.True(shown("hata"));
        Assert.Equal(0, server.kullanicilar["ali"].bp);
        // At 0 BP, another click sends no request.
        click("wi");
        Assert.Single(server.cekimler);
    }

    [Fact]
    public void kopyala_paylasim_metnini_kopyaliyor()
    {
        girisyap("ali");
        type("paylas", "Kodumla katıl: ABC");
        click("cop");
        Assert.Equal("Kodumla katıl: ABC", oyun.copybuffer);
    }

    [Fact]
    public void kasa_patlat_reklam_gosterip_oyunu_aciyor()
    {
        girisyap("ali");
        click("breakbut");
        // The video ad runs before the game screen (3) opens.
        Assert.Contains("ad: video", cikti.ToString());
        Assert.Equal(3, oyun.index);
    }

    [Fact]
    public void sifreyi_bulunca_200_bp_sunucuya_ekleniyor_ve_yeni_sifre_geliyor()
    {
        girisyap("ali");
        click("breakbut");
        click(kod().Select(c => "btn" + c).ToArray());
        // After the four right digits, two "baks" clicks and a settle win 200 BP on the server and
        // refill the tries to 6.
        oyun.click("baks");
        oyun.click("baks");
        oyun.settle();
        Assert.Equal("Yes! You Win|Earned Money : 200 BP", texts("oncek", "bilgi"));
        Assert.Equal(200, server.kullanicilar["ali"].bp);
        Assert.Equal(6, ((mekanizma)oyun.scene).deneme);
        // Five wrong guesses leave the sixth try, which still wins another 200 BP when right.
        for (int i = 1; i <= 5; i++)
        {
            gir(yanlis(kod()));
        }
        gir(kod());
        Assert.Equal("Yes! You Win|Earned Money : 200 BP", texts("oncek", "bilgi"));
        Assert.Equal(400, server.kullanicilar["ali"].bp);
    }
}
