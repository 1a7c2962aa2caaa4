/*
 * Defines fixed GUID strings that identify application modules, and ModuleID objects that pair
 * each identifier with an implementing assembly file name and a display name. IsInLicense maps a
 * module identifier to one feature flag of a license object, and some modules share a flag.
 * KnownModules collects fifteen of the predefined ModuleID instances; M_BASE and the cooperation
 * module are not among them. The constants are compile-time values, so they can be used as switch
 * labels.
 */
using SytaVo;


	namespace SytaVo.Modules
	{
		/// <summary>
		/// Identifiers of the application modules.
		/// </summary>
		public class ModuleID	
		{
			// BASE module. Provides connection and other basic facilities for all other modules			
			public const string IDM_BASE_MODULE		= "{70C18237-155C-4B3D-8F3E-66A64A22CC25}";
			/// <summary>
			/// Each identifier is compared as an exact string, including the braces and the letter
			/// case, both in the switch below and wherever IDs are matched.
			/// </summary>
			public const string IDM_ARENA_MODULE	= "{5F96E8E4-B597-457F-AF67-0B2D2995C60B}";
			public const string IDM_KARTA_MODULE	= "{37AFAB86-4109-4F1D-9765-D86BE1268710}";
			public const string IDM_RESERVE_MODULE	= "{1D6C8129-24FC-4A71-A31D-AC7BC2F8A39A}";
			public const string IDM_TASK_MODULE		= "{CE15FDFE-AD34-46AB-B709-3B4C74137C97}";
			public const string IDM_TASKXLS_MODULE	= "{5D48B771-8AF6-49F8-89B3-59FB64472940}";
			public const string IDM_TRANS_MODULE	= "{3776F9B6-A71A-44CD-819B-B457F6D56A95}";
			public const string IDM_SKLEP_MODULE	= "{05A32733-9958-423D-832B-80088E0651FB}";
			public const string IDM_UDZIAL_MODULE	= "{6FE931A4-661C-44F7-BB2A-787834677846}";
			public const string IDM_PRODUKCJA_MODULE= "{86BAEA96-37D3-4A42-A9A3-16C800224FBC}";
			public const string IDM_PERSONEL_MODULE	= "{5D0796ED-7DAB-42A8-851C-31BF5F2B5417}";
			public const string IDM_MAJATEK_MODULE	= "{B043DC8F-613C-4C51-A2E8-2D414006E033}";
			public const string IDM_KARTYPOJAZDOW_MODULE	= "{87B14761-52B6-49E6-9E20-E43E959C07BB}";
			public const string IDM_HOTEL_MODULE	= "{B02333E8-5C57-40C6-A36A-CCCC7882C258}";
			public const string IDM_BILET_MODULE	= "{32F8897A-7AC7-4709-90A6-D0C91C0ADA81}";
			public const string IDM_KOOPERACJA_MODULE = "{16F9A865-A12D-4A45-B8D9-058FAEDD556A}";
			public const string IDM_ESPRAWOZDANIA_MODULE = "{4B866721-815C-4FB0-926E-167AFD103727}";

			// Module ID
			public string ID { get; private set; }
			
			// Assembly name that implements particular module (if exists)
			public string AssemblyName { get; private set; }
			
			// Full name. Display this to user, when he asks what this module is about
			public string FriendlyName { get; private set; }
			
			// Checks if given ID is specified in License
			public static bool IsInLicense(Konfigurator.Objects.osBiznesLicencjaV2 license, string idm)
			{

				// The match is an ordinal string comparison, so a lowercase GUID or one without
				// braces falls through to false.
				switch (idm)
				{
					case ModuleID.IDM_ARENA_MODULE: return license.FunkcArena;
					case ModuleID.IDM_BILET_MODULE: return license.FunkcBilety;
					case ModuleID.IDM_HOTEL_MODULE: return license.FunkcHotel;
					case ModuleID.IDM_KARTA_MODULE: return license.FunkcGastronomia;
					case ModuleID.IDM_KARTYPOJAZDOW_MODULE: return license.FunkcSamKarta;
					case ModuleID.IDM_MAJATEK_MODULE: return license.FunkcMajatek;
					case ModuleID.IDM_PERSONEL_MODULE: return license.FunkcPersonel;
					case ModuleID.IDM_PRODUKCJA_MODULE: return license.FunkcProdukcja;
					case ModuleID.IDM_RESERVE_MODULE: return license.FunkcRezerwacje;
					case ModuleID.IDM_SKLEP_MODULE: return license.FunkcSklep;
					// Both task journal variants are enabled by one flag.
					case ModuleID.IDM_TASK_MODULE: return license.FunkcTasks;
					case ModuleID.IDM_TASKXLS_MODULE: return license.FunkcTasks;
					case ModuleID.IDM_TRANS_MODULE: return license.FunkcGastronomia;
					case ModuleID.IDM_ESPRAWOZDANIA_MODULE: return license.FunkcESprawozdania;
				}
			
				// The base, shares and cooperation identifiers, as well as any unknown string,
				// reach this line and are reported as not licensed.
				return false;
			}

			/// <summary>
			/// The values are stored as given, without checks, and the private setters keep them
			/// fixed after construction.
			/// </summary>
			public ModuleID(string id, string assemblyName, string friendlyName)
			{
				ID = id;
				AssemblyName = assemblyName;
				FriendlyName = friendlyName;
			}
			
			// Access to list of modules
			public static readonly ModuleID M_BASE			= new ModuleID(IDM_BASE_MODULE, "", "");
			/// <summary>
			/// The base module has an empty assembly name and an empty display name. Each of the
			/// others names its own DLL file and a Polish display label.
			/// </summary>
			public static readonly ModuleID M_ARENA			= new ModuleID(IDM_ARENA_MODULE, "miroTra.Arena.dll", "Arena");
			public static readonly ModuleID M_KARTA			= new ModuleID(IDM_KARTA_MODULE, "miroTra.Karta.dll", "Karty");			
			public static readonly ModuleID M_RESERVE		= new ModuleID(IDM_RESERVE_MODULE, "miroTra.Rezerwacje.dll", "Rezerwacje");
			public static readonly ModuleID M_TASK			= new ModuleID(IDM_TASK_MODULE, "miroTra.Dziennik.dll", "Dziennik zadań");
			public static readonly ModuleID M_TASKXLS		= new ModuleID(IDM_TASKXLS_MODULE, "miroTra.DziennikXLS.dll", "Dziennik zadań");
			public static readonly ModuleID M_TRANS			= new ModuleID(IDM_TRANS_MODULE, "miroTra.Trans.dll", "Gastronomia");
			public static readonly ModuleID M_SKLEP			= new ModuleID(IDM_SKLEP_MODULE, "miroTra.Sklep.dll", "Sklep internetowy");
			public static readonly ModuleID M_UDZIAL		= new ModuleID(IDM_UDZIAL_MODULE, "miroTra.Udzial.dll", "Udziały członkowskie");
			public static readonly ModuleID M_PRODUKCJA		= new ModuleID(IDM_PRODUKCJA_MODULE, "miroTra.Produkcja.dll", "Produkcja");
			public static readonly ModuleID M_PERSONEL		= new ModuleID(IDM_PERSONEL_MODULE, "miroTra.Personel.dll", "Personel");
			public static readonly ModuleID M_MAJATEK		= new ModuleID(IDM_MAJATEK_MODULE, "miroTra.Majatek.dll", "Majątek");
			public static readonly ModuleID M_KARTY_POJ		= new ModuleID(IDM_KARTYPOJAZDOW_MODULE, "miroTra.KartyPojazdow.dll", "Karty pojazdów");
			public static readonly ModuleID M_HOTEL			= new ModuleID(IDM_HOTEL_MODULE, "miroTra.Hotel.dll", "Hotel");
			public static readonly ModuleID M_BILET			= new ModuleID(IDM_BILET_MODULE, "miroTra.Bilet.dll", "Bilety");
			public static readonly ModuleID M_KOOPERACJA	= new ModuleID(IDM_KOOPERACJA_MODULE, "miroTra.Kooperacja.dll", "Kooperacja");
			/// <summary>
			/// KnownModules is initialized after these fields in textual order. If it were moved
			/// above them, its entries would still be null when the array is built.
			/// </summary>
			public static readonly ModuleID M_ESPRAWOZDANIA	= new ModuleID(IDM_ESPRAWOZDANIA_MODULE, "miroTra.eSprawozdania.dll", "e-Sprawozdania");

			// Listka wszystkich modułów
			public static readonly ModuleID[] KnownModules = new ModuleID[]
			{									
				M_ARENA, M_KARTA, M_RESERVE, M_TASK, M_TASKXLS, M_TRANS, M_SKLEP, M_UDZIAL, M_PRODUKCJA,
				M_PERSONEL, M_MAJATEK, M_KARTY_POJ, M_HOTEL, M_BILET, M_ESPRAWOZDANIA
			};
		}

	}
