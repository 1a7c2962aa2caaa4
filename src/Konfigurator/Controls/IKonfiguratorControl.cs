/*
 * Contract for configurator controls: two flags, two file-path methods, two string results.
 */
namespace Konfigurator.Controls
{
    interface IKonfiguratorControl
    {
        bool CzyBaza { get; }
        bool CzySprawdz { get; }
        void PrmOdczytaj(string file);
        void PrmZapisz(string file);
        string Sprawdz();
        string SprawdzPola();
    }
}
