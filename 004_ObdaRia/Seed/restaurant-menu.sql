-- Quantum Fast Sell: the restaurant part of the product cards, which comes from the back-office system on a real
-- installation as the product type does (no screen of the till sets either). Apply after "Bilgi Al" and "Menü Seçimi"
-- (again after each "Bilgi Al", which sets the type back to 0), the way seed.sql is applied:
--   dotnet stubs/SqlServer/bin/SqlServer.dll 0 sqldata --script 004_ObdaRia/Seed/restaurant-menu.sql --database Erp_Entitiy
-- Every product on the menu becomes a restaurant product (Turu 4, the only type a bill takes) printed in the kitchen
-- (RestaurantMutfakYazdirma) on the printer "Mutfak" (RestaurantYazicisi).
UPDATE [dbo].[Malzemeler] SET [Turu] = 4, [RestaurantMutfakYazdirma] = 1, [RestaurantYazicisi] = N'Mutfak'
WHERE [SirketKodu] = N'1' AND [RestaurantUrunu] = 1
GO
