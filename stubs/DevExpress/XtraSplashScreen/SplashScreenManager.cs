// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager: the code never shows a splash form, only closes
// one, so there is nothing open to close.
namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        public static void CloseForm() { }
    }
}
