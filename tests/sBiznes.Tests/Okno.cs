using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Testy okien idą po kolei, nie równolegle z niczym: WinForms nie jest wielowątkowe.</summary>
    [CollectionDefinition("Okna", DisableParallelization = true)]
    public class Okna { }

    /// <summary>Pokazana forma na osobnym wątku STA (kultura pl-PL) i wejście z klawiatury i myszy dla jej kontrolek.</summary>
    public static class Okno
    {
        public const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        public static void Testuj(Action<Form> test)
        {
            Exception blad = null;
            Thread watek = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
                try
                {
                    using (Form forma = new Form { Width = 600, Height = 400 })
                    {
                        forma.Show();
                        Application.DoEvents();
                        test(forma);
                        forma.Close();
                    }
                }
                catch (Exception e)
                {
                    blad = e;
                }
                // Finalizatory kontrolek muszą zdążyć, póki jest połączenie z X (Mono).
                GC.Collect();
                GC.WaitForPendingFinalizers();
            });
            watek.IsBackground = true;
            watek.SetApartmentState(ApartmentState.STA);
            watek.Start();
            Assert.True(watek.Join(TimeSpan.FromSeconds(60)), "Test okna nie skończył się w 60 s.");
            if (blad != null)
                ExceptionDispatchInfo.Capture(blad).Throw();
        }

        /// <summary>
        /// Komunikat okna podany wprost do WndProc kontrolki, jak od systemu: pod Xvfb bez menedżera okien
        /// żadne okno nie jest aktywne, więc SendKeys nic nie wysyła.
        /// </summary>
        public static void Wyslij(Control kontrolka, int komunikat, int wParam, int lParam = 0)
        {
            wndProc.Invoke(kontrolka, new object[] { Message.Create(kontrolka.Handle, komunikat, (IntPtr)wParam, (IntPtr)lParam) });
            Application.DoEvents();
        }

        public static void Klawisz(Control kontrolka, Keys klawisz)
        {
            Wyslij(kontrolka, WM_KEYDOWN, (int)klawisz);
            Wyslij(kontrolka, WM_KEYUP, (int)klawisz);
        }

        public static void Pisz(Control kontrolka, string tekst)
        {
            foreach (char znak in tekst)
                Wyslij(kontrolka, WM_CHAR, znak);
        }

        public static void Kliknij(Control kontrolka, Rectangle gdzie)
        {
            int xy = ((gdzie.Top + gdzie.Height / 2) << 16) | (gdzie.Left + gdzie.Width / 2);
            Wyslij(kontrolka, WM_LBUTTONDOWN, 1, xy);
            Wyslij(kontrolka, WM_LBUTTONUP, 0, xy);
        }

        /// <summary>
        /// Wykonuje akcję, zamykając każdy MessageBox, który ona pokaże; zwraca ich teksty.
        /// Mono pokazuje MessageBox jako formę MessageBoxForm z tekstem w polu msgbox_text.
        /// </summary>
        public static List<string> Komunikaty(Action akcja)
        {
            List<string> teksty = new List<string>();
            using (System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 50 })
            {
                zegar.Tick += (s, e) =>
                {
                    foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        teksty.Add((string)okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno));
                        okno.Close();
                    }
                };
                zegar.Start();
                akcja();
            }
            return teksty;
        }
    }
}
