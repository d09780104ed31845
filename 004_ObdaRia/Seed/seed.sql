-- Quantum Fast Sell: the company and the first user, which come from the back-office system on a real
-- installation. Apply after the program's first start has created the database (EF), the way sqlcmd -i would:
--   dotnet stubs/SqlServer/bin/SqlServer.dll 0 sqldata --script 004_ObdaRia/Seed/seed.sql --database Erp_Entitiy
-- Re-running it changes nothing. User: admin, password: 1234
-- (ParolaKey = new Kutuphanem._CryptoEngine("admin").Encrypt("1234", true)).

-- The company FormLogin reads for the configured SirketNo (App.config: SirketNo=1; a number, as the code's own import tables keep it).
IF NOT EXISTS (SELECT 1 FROM [dbo].[Sirketler] WHERE [SirketKodu] = N'1')
    INSERT INTO [dbo].[Sirketler] ([SirketKodu], [Yıl], [SatisFiyatListesiTipi], [EAdisyonKullanicisi])
    VALUES (N'1', 2026, 1, 0)
GO

-- The admin user FormLoginNew checks (AdminYetki opens the menu's admin items).
IF NOT EXISTS (SELECT 1 FROM [dbo].[Kullanicilar] WHERE [KullaniciAdi] = N'admin')
    INSERT INTO [dbo].[Kullanicilar] ([KullaniciAdi], [AdiSoyadi], [ParolaKey], [AdminYetki],
        [FastSellRestaurantAdisyonKapat], [FastSellRestaurantAdisyonSil], [FastSellRestaurantFiyat],
        [FastSellRestaurantIkramIade], [FormFiltreleriSakla], [GizliBelgeOndeger], [MalzemeSinifAgaciniGoster])
    VALUES (N'admin', N'Yönetici', N'dmv2thzDjpE=', 1, 1, 1, 1, 1, 0, 0, 0)
GO

-- The same code as a seller of the company: the menu sends the user name to head office as PlasiyerKodu,
-- and the card sign-in (LoginTipi=0) reads this code from the card.
IF NOT EXISTS (SELECT 1 FROM [dbo].[Plasiyer] WHERE [Kodu] = N'admin' AND [SirketKodu] = N'1')
    INSERT INTO [dbo].[Plasiyer] ([Kodu], [Adi], [Aktif], [SirketKodu])
    VALUES (N'admin', N'Yönetici', 1, N'1')
GO

-- The company's payment codes (the quick sale's "Ödeme Kodu" list, read in Id order). The screen ties each
-- position to a currency: 1st USD, 2nd TRY, 3rd TRY, 4th EUR (FormHizliSatisBarkodYeni.GenelIndirim.cs).
IF NOT EXISTS (SELECT 1 FROM [dbo].[OdemeTipleri] WHERE [SirketKodu] = N'1')
BEGIN
    INSERT INTO [dbo].[OdemeTipleri] ([OdemeKodu], [SirketKodu]) VALUES (N'USD', N'1')
    INSERT INTO [dbo].[OdemeTipleri] ([OdemeKodu], [SirketKodu]) VALUES (N'TL', N'1')
    INSERT INTO [dbo].[OdemeTipleri] ([OdemeKodu], [SirketKodu]) VALUES (N'TL KK', N'1')
    INSERT INTO [dbo].[OdemeTipleri] ([OdemeKodu], [SirketKodu]) VALUES (N'EURO', N'1')
END
GO

-- The quick sale's slip number template (module 2 invoices/dispatches, operation type 7 retail sale): HS00000001, ...
IF NOT EXISTS (SELECT 1 FROM [dbo].[NumaraSablonu] WHERE [SirketKodu] = N'1' AND [ModulNo] = 2 AND [Islemtipi] = 7)
    INSERT INTO [dbo].[NumaraSablonu] ([SirketKodu], [BolumKodu], [ModulNo], [Islemtipi], [No], [Onek], [Uzunluk])
    VALUES (N'1', N'-1', 2, 7, 0, N'HS', 10)
GO

-- The cash slip (module 3 Kasa, type 1) and card slip (module 1 Cari, type 2) templates the payment screen
-- numbers its slips with; without them every slip gets the same empty number: KF00000001, KK00000001, ...
IF NOT EXISTS (SELECT 1 FROM [dbo].[NumaraSablonu] WHERE [SirketKodu] = N'1' AND [ModulNo] = 3 AND [Islemtipi] = 1)
    INSERT INTO [dbo].[NumaraSablonu] ([SirketKodu], [BolumKodu], [ModulNo], [Islemtipi], [No], [Onek], [Uzunluk])
    VALUES (N'1', N'-1', 3, 1, 0, N'KF', 10)
GO
IF NOT EXISTS (SELECT 1 FROM [dbo].[NumaraSablonu] WHERE [SirketKodu] = N'1' AND [ModulNo] = 1 AND [Islemtipi] = 2)
    INSERT INTO [dbo].[NumaraSablonu] ([SirketKodu], [BolumKodu], [ModulNo], [Islemtipi], [No], [Onek], [Uzunluk])
    VALUES (N'1', N'-1', 1, 2, 0, N'KK', 10)
GO

-- The company issues e-receipts (E-Adisyon): a bill closed with its "E-Adisyon" box ticked takes its number from the
-- e-document template (module 5, operation type 15), 16 characters as the e-receipt asks: EAD2026000000001, ...
UPDATE [dbo].[Sirketler] SET [EAdisyonKullanicisi] = 1 WHERE [SirketKodu] = N'1'
IF NOT EXISTS (SELECT 1 FROM [dbo].[NumaraSablonu] WHERE [SirketKodu] = N'1' AND [ModulNo] = 5 AND [Islemtipi] = 15)
    INSERT INTO [dbo].[NumaraSablonu] ([SirketKodu], [BolumKodu], [ModulNo], [Islemtipi], [No], [Onek], [Uzunluk])
    VALUES (N'1', N'-1', 5, 15, 0, N'EAD2026', 16)
GO

-- The cash boxes and card POS that head office's payment types name (Nakit 100.01, Nakit USD 100.02, Kredi Kartı
-- 108.01, Yemek Kartı 108.02): the payment screen (FormOdemeAl) books its cash and card slips on them.
IF NOT EXISTS (SELECT 1 FROM [dbo].[KasaKartlari] WHERE [SirketKodu] = N'1')
BEGIN
    INSERT INTO [dbo].[KasaKartlari] ([KasaKodu], [SirketKodu]) VALUES (N'100.01', N'1')
    INSERT INTO [dbo].[KasaKartlari] ([KasaKodu], [SirketKodu]) VALUES (N'100.02', N'1')
END
GO
IF NOT EXISTS (SELECT 1 FROM [dbo].[VisaPoslar] WHERE [SirketKodu] = N'1')
BEGIN
    INSERT INTO [dbo].[VisaPoslar] ([BankaHesapId], [Kodu], [KomisyonOrani], [SirketKodu]) VALUES (1, N'108.01', 0, N'1')
    INSERT INTO [dbo].[VisaPoslar] ([BankaHesapId], [Kodu], [KomisyonOrani], [SirketKodu]) VALUES (1, N'108.02', 0, N'1')
END
GO
