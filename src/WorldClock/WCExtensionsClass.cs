/*
 * Extension methods and static helpers shared across the clock app. They cover colour palettes
 * returned as lists, a recursive registry-key copy, day-of-month suffixes for date formatting, and
 * Win32 calls that set a text box cue banner or restore a minimised form. They also cover PATCH
 * requests on HttpClient, a time-of-day window test, and several string helpers. The members are
 * largely independent: FromHex feeds the hex palettes, ToOccurrenceSuffix feeds the extended
 * ToString, CreateUri feeds the string-based PatchAsync overloads, and the private constants feed
 * the P/Invoke calls. There is no mutable shared state, and every palette getter builds a fresh
 * list on each read.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Text;
using System.Runtime.InteropServices;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Security.Principal;

namespace WorldClock
{
	/// <summary>
	/// Static so that each public method taking a `this` parameter becomes an extension method
	/// wherever the WorldClock namespace is in scope. Fields are const only, so nothing here needs
	/// initialisation order or locking.
	/// </summary>
	public static class WCExtensionsClass
	{

		private const uint EM_SETCUEBANNER = 0x1501; // sets the cue banner of an edit box
		private const uint CB_SETCUEBANNER = 0x1703; // sets the cue banner of a combobox

		private const uint SW_RESTORE = 9; // restore the window


		/// <summary>
		/// CharSet.Unicode marshals the string lParam as a pointer to a UTF-16 buffer, which is the
		/// form EM_SETCUEBANNER expects. The buffer only has to live for the duration of the
		/// synchronous SendMessage call.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, string lParam);
		/// <summary>
		/// Used by Restore with SW_RESTORE. The int return reports whether the window was
		/// previously visible and is ignored by the caller.
		/// </summary>
		[DllImport("User32.dll")]
		private static extern Int32 ShowWindow(IntPtr hWnd, uint Msg);


		/// <summary>
		/// Parsing is delegated entirely to ColorTranslator.FromHtml, so its accepted forms and its
		/// exceptions for malformed input apply unchanged. Every hex palette below depends on this,
		/// and a bad literal there would throw on each read of that palette.
		/// </summary>
		public static Color FromHex(this string hex)
		{
			return System.Drawing.ColorTranslator.FromHtml(hex);
		}

		/// <summary>
		/// Builds a new 16-entry list on every read, so callers may reorder or remove items without
		/// affecting later reads. Code that indexes it repeatedly should keep the returned list in
		/// a local rather than re-reading the property each time.
		/// </summary>
		public static List<Color> Bright
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#008000".FromHex());
				lst.Add("#0000FF".FromHex());
				lst.Add("#800080".FromHex());
				lst.Add("#00FF00".FromHex());
				lst.Add("#FF00FF".FromHex());
				lst.Add("#008080".FromHex());
				lst.Add("#FFFF00".FromHex());
				lst.Add("#808080".FromHex());
				lst.Add("#00FFFF".FromHex());
				lst.Add("#000080".FromHex());
				lst.Add("#800000".FromHex());
				lst.Add("#FF0000".FromHex());
				lst.Add("#808000".FromHex());
				lst.Add("#C0C0C0".FromHex());
				lst.Add("#FF6347".FromHex());
				lst.Add("#FFE4B5".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// 16 entries ordered from lightest to darkest. All three channels are equal in each entry,
		/// and each entry is 0x0B lower per channel than the one before, e.g. C8 to BD to B2.
		/// </summary>
		public static List<Color> GreyScale
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#C8C8C8".FromHex());
				lst.Add("#BDBDBD".FromHex());
				lst.Add("#B2B2B2".FromHex());
				lst.Add("#A7A7A7".FromHex());
				lst.Add("#9C9C9C".FromHex());
				lst.Add("#919191".FromHex());
				lst.Add("#868686".FromHex());
				lst.Add("#7B7B7B".FromHex());
				lst.Add("#707070".FromHex());
				lst.Add("#656565".FromHex());
				lst.Add("#5A5A5A".FromHex());
				lst.Add("#4F4F4F".FromHex());
				lst.Add("#444444".FromHex());
				lst.Add("#393939".FromHex());
				lst.Add("#2E2E2E".FromHex());
				lst.Add("#232323".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// 16 entries, parsed afresh from hex on every read like the other hex palettes.
		/// </summary>
		public static List<Color> Excel
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#9999FF".FromHex());
				lst.Add("#993366".FromHex());
				lst.Add("#FFFFCC".FromHex());
				lst.Add("#CCFFFF".FromHex());
				lst.Add("#660066".FromHex());
				lst.Add("#FF8080".FromHex());
				lst.Add("#0066CC".FromHex());
				lst.Add("#CCCCFF".FromHex());
				lst.Add("#000080".FromHex());
				lst.Add("#FF00FF".FromHex());
				lst.Add("#FFFF00".FromHex());
				lst.Add("#00FFFF".FromHex());
				lst.Add("#800080".FromHex());
				lst.Add("#800000".FromHex());
				lst.Add("#008080".FromHex());
				lst.Add("#0000FF".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// Only 10 entries, unlike the 16 of most palettes here. Code that picks a colour by index
		/// must bound it by this list's Count rather than assume a fixed length.
		/// </summary>
		public static List<Color> Light
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#E6E6FA".FromHex());
				lst.Add("#FFF0F5".FromHex());
				lst.Add("#FFDAB9".FromHex());
				lst.Add("#FFFACD".FromHex());
				lst.Add("#FFE4E1".FromHex());
				lst.Add("#F0FFF0".FromHex());
				lst.Add("#F0F8FF".FromHex());
				lst.Add("#F5F5F5".FromHex());
				lst.Add("#FAEBD7".FromHex());
				lst.Add("#E0FFFF".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// 16 entries; the same hex literal as the fourth entry of Light is reused here as the
		/// fifteenth entry.
		/// </summary>
		public static List<Color> Pastel
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#87CEEB".FromHex());
				lst.Add("#32CD32".FromHex());
				lst.Add("#BA55D3".FromHex());
				lst.Add("#F08080".FromHex());
				lst.Add("#4682B4".FromHex());
				lst.Add("#9ACD32".FromHex());
				lst.Add("#40E0D0".FromHex());
				lst.Add("#FF69B4".FromHex());
				lst.Add("#F0E68C".FromHex());
				lst.Add("#D2B48C".FromHex());
				lst.Add("#8FBC8B".FromHex());
				lst.Add("#6495ED".FromHex());
				lst.Add("#DDA0DD".FromHex());
				lst.Add("#5F9EA0".FromHex());
				lst.Add("#FFDAB9".FromHex());
				lst.Add("#FFA07A".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// 16 entries built from hex literals in the same way as Bright.
		/// </summary>
		public static List<Color> EarthTones
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#FF8000".FromHex());
				lst.Add("#B8860B".FromHex());
				lst.Add("#C04000".FromHex());
				lst.Add("#6B8E23".FromHex());
				lst.Add("#CD853F".FromHex());
				lst.Add("#C0C000".FromHex());
				lst.Add("#228B22".FromHex());
				lst.Add("#D2691E".FromHex());
				lst.Add("#808000".FromHex());
				lst.Add("#20B2AA".FromHex());
				lst.Add("#F4A460".FromHex());
				lst.Add("#00C000".FromHex());
				lst.Add("#8FBC8B".FromHex());
				lst.Add("#B22222".FromHex());
				lst.Add("#8B4513".FromHex());
				lst.Add("#C00000".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// 16 entries in which the first seven appear again, in the same order, as entries 8 to 14.
		/// Six-digit hex parses with alpha 255, so these colours are opaque as returned and any
		/// transparency has to be applied by the caller, for example with Color.FromArgb(alpha,
		/// colour).
		/// </summary>
		public static List<Color> SemiTransparent
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#FF0000".FromHex());
				lst.Add("#00FF00".FromHex());
				lst.Add("#0000FF".FromHex());
				lst.Add("#FFFF00".FromHex());
				lst.Add("#00FFFF".FromHex());
				lst.Add("#FF00FF".FromHex());
				lst.Add("#AA7814".FromHex());

				lst.Add("#FF0000".FromHex());
				lst.Add("#00FF00".FromHex());
				lst.Add("#0000FF".FromHex());
				lst.Add("#FFFF00".FromHex());
				lst.Add("#00FFFF".FromHex());
				lst.Add("#FF00FF".FromHex());
				lst.Add("#AA7814".FromHex());
				lst.Add("#647832".FromHex());
				lst.Add("#285A96".FromHex());

				return lst;
			}
		}

		/// <summary>
		/// 11 entries; the first and sixth entries use the same literal, so a caller cycling
		/// through this list will see that colour twice per pass.
		/// </summary>
		public static List<Color> Berry
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#8A2BE2".FromHex());
				lst.Add("#BA55D3".FromHex());
				lst.Add("#4169E1".FromHex());
				lst.Add("#C71585".FromHex());
				lst.Add("#0000FF".FromHex());
				lst.Add("#8A2BE2".FromHex());
				lst.Add("#DA70D6".FromHex());
				lst.Add("#7B68EE".FromHex());
				lst.Add("#C000C0".FromHex());
				lst.Add("#0000CD".FromHex());
				lst.Add("#800080".FromHex());

				return lst;
			}
		}

		/// <summary>
		/// 10 entries, so index arithmetic that assumes 16 would run past the end here.
		/// </summary>
		public static List<Color> Chocolate
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#A0522D".FromHex());
				lst.Add("#D2691E".FromHex());
				lst.Add("#8B0000".FromHex());
				lst.Add("#CD853F".FromHex());
				lst.Add("#A52A2A".FromHex());
				lst.Add("#F4A460".FromHex());
				lst.Add("#8B4513".FromHex());
				lst.Add("#C04000".FromHex());
				lst.Add("#B22222".FromHex());
				lst.Add("#B65C3A".FromHex());

				return lst;
			}
		}

		/// <summary>
		/// 16 entries in two groups of nine and seven. The second group shares several literals
		/// with Excel.
		/// </summary>
		public static List<Color> Fire
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#FFD700".FromHex());
				lst.Add("#FF0000".FromHex());
				lst.Add("#FF1493".FromHex());
				lst.Add("#DC143C".FromHex());
				lst.Add("#FF8C00".FromHex());
				lst.Add("#FF00FF".FromHex());
				lst.Add("#FFFF00".FromHex());
				lst.Add("#FF4500".FromHex());
				lst.Add("#C71585".FromHex());

				lst.Add("#DDE221".FromHex());
				lst.Add("#0066CC".FromHex());
				lst.Add("#00FFFF".FromHex());
				lst.Add("#800080".FromHex());
				lst.Add("#800000".FromHex());
				lst.Add("#008080".FromHex());
				lst.Add("#0000FF".FromHex());
				return lst;
			}
		}

		/// <summary>
		/// 10 entries; callers cycling by index need to use this list's own Count.
		/// </summary>
		public static List<Color> SeaGreen
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#2E8B57".FromHex());
				lst.Add("#66CDAA".FromHex());
				lst.Add("#4682B4".FromHex());
				lst.Add("#008B8B".FromHex());
				lst.Add("#5F9EA0".FromHex());
				lst.Add("#3CB371".FromHex());
				lst.Add("#48D1CC".FromHex());
				lst.Add("#B0C4DE".FromHex());
				lst.Add("#8FBC8B".FromHex());
				lst.Add("#87CEEB".FromHex());

				return lst;
			}
		}

		/// <summary>
		/// 15 entries, one fewer than most palettes in this class.
		/// </summary>
		public static List<Color> BrightPastel
		{
			get
			{
				List<Color> lst = new List<Color>();
				lst.Add("#418CF0".FromHex());
				lst.Add("#FCB441".FromHex());
				lst.Add("#E0400A".FromHex());
				lst.Add("#056492".FromHex());
				lst.Add("#BFBFBF".FromHex());
				lst.Add("#1A3B69".FromHex());
				lst.Add("#FFE382".FromHex());
				lst.Add("#129CDD".FromHex());
				lst.Add("#CA6B4B".FromHex());
				lst.Add("#005CDB".FromHex());
				lst.Add("#F3D288".FromHex());
				lst.Add("#506381".FromHex());
				lst.Add("#F1B9A8".FromHex());
				lst.Add("#E0830A".FromHex());
				lst.Add("#7893BE".FromHex());

				return lst;
			}
		}


		/// <summary>
		/// 64 KnownColor entries in alphabetical order. Unlike the hex palettes, these Color values
		/// keep their known-colour names. Color equality compares that naming state as well as the
		/// channels, so comparing one of these against a FromHex result should go through ToArgb().
		/// </summary>
		public static List<Color> KnownDarkColors
		{
			get
			{
				List<Color> lst = new List<Color>();

				lst.Add(Color.FromKnownColor(KnownColor.Aqua));
				lst.Add(Color.FromKnownColor(KnownColor.Aquamarine));
				lst.Add(Color.FromKnownColor(KnownColor.BlanchedAlmond));
				lst.Add(Color.FromKnownColor(KnownColor.Blue));
				lst.Add(Color.FromKnownColor(KnownColor.BlueViolet));
				lst.Add(Color.FromKnownColor(KnownColor.Brown));
				lst.Add(Color.FromKnownColor(KnownColor.BurlyWood));
				lst.Add(Color.FromKnownColor(KnownColor.Chartreuse));
				lst.Add(Color.FromKnownColor(KnownColor.Chocolate));
				lst.Add(Color.FromKnownColor(KnownColor.Coral));
				lst.Add(Color.FromKnownColor(KnownColor.Crimson));
				lst.Add(Color.FromKnownColor(KnownColor.DarkCyan));
				lst.Add(Color.FromKnownColor(KnownColor.DarkMagenta));
				lst.Add(Color.FromKnownColor(KnownColor.DarkRed));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSlateGray));
				lst.Add(Color.FromKnownColor(KnownColor.DarkTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.DarkViolet));
				lst.Add(Color.FromKnownColor(KnownColor.DeepPink));
				lst.Add(Color.FromKnownColor(KnownColor.DeepSkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.DodgerBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Firebrick));
				lst.Add(Color.FromKnownColor(KnownColor.Fuchsia));
				lst.Add(Color.FromKnownColor(KnownColor.Gold));
				lst.Add(Color.FromKnownColor(KnownColor.Goldenrod));
				lst.Add(Color.FromKnownColor(KnownColor.GreenYellow));
				lst.Add(Color.FromKnownColor(KnownColor.HotPink));
				lst.Add(Color.FromKnownColor(KnownColor.Indigo));
				lst.Add(Color.FromKnownColor(KnownColor.Khaki));
				lst.Add(Color.FromKnownColor(KnownColor.Lavender));
				lst.Add(Color.FromKnownColor(KnownColor.LemonChiffon));
				lst.Add(Color.FromKnownColor(KnownColor.LightPink));
				lst.Add(Color.FromKnownColor(KnownColor.LightSalmon));
				lst.Add(Color.FromKnownColor(KnownColor.LightSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LightSkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Lime));
				lst.Add(Color.FromKnownColor(KnownColor.Maroon));
				lst.Add(Color.FromKnownColor(KnownColor.MediumAquamarine));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSlateBlue));
				lst.Add(Color.FromKnownColor(KnownColor.MistyRose));
				lst.Add(Color.FromKnownColor(KnownColor.Moccasin));
				lst.Add(Color.FromKnownColor(KnownColor.NavajoWhite));
				lst.Add(Color.FromKnownColor(KnownColor.Navy));
				lst.Add(Color.FromKnownColor(KnownColor.Orange));
				lst.Add(Color.FromKnownColor(KnownColor.OrangeRed));
				lst.Add(Color.FromKnownColor(KnownColor.PaleGreen));
				lst.Add(Color.FromKnownColor(KnownColor.PapayaWhip));
				lst.Add(Color.FromKnownColor(KnownColor.PeachPuff));
				lst.Add(Color.FromKnownColor(KnownColor.Peru));
				lst.Add(Color.FromKnownColor(KnownColor.Plum));
				lst.Add(Color.FromKnownColor(KnownColor.Red));
				lst.Add(Color.FromKnownColor(KnownColor.RosyBrown));
				lst.Add(Color.FromKnownColor(KnownColor.Salmon));
				lst.Add(Color.FromKnownColor(KnownColor.SandyBrown));
				lst.Add(Color.FromKnownColor(KnownColor.SeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.Sienna));
				lst.Add(Color.FromKnownColor(KnownColor.SlateBlue));
				lst.Add(Color.FromKnownColor(KnownColor.SlateGray));
				lst.Add(Color.FromKnownColor(KnownColor.SpringGreen));
				lst.Add(Color.FromKnownColor(KnownColor.SteelBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Tomato));
				lst.Add(Color.FromKnownColor(KnownColor.Violet));
				lst.Add(Color.FromKnownColor(KnownColor.Yellow));
				lst.Add(Color.FromKnownColor(KnownColor.YellowGreen));


				return lst;
			}
		}

		/// <summary>
		/// 103 KnownColor entries in alphabetical order. Several of them, such as Aqua and
		/// Chocolate, also appear in KnownDarkColors, so the two lists are not disjoint.
		/// </summary>
		public static List<Color> KnownLightColors
		{
			get
			{
				List<Color> lst = new List<Color>();

				lst.Add(Color.FromKnownColor(KnownColor.AliceBlue));
				lst.Add(Color.FromKnownColor(KnownColor.AntiqueWhite));
				lst.Add(Color.FromKnownColor(KnownColor.Aqua));
				lst.Add(Color.FromKnownColor(KnownColor.Aquamarine));
				lst.Add(Color.FromKnownColor(KnownColor.Azure));
				lst.Add(Color.FromKnownColor(KnownColor.Beige));
				lst.Add(Color.FromKnownColor(KnownColor.Bisque));
				lst.Add(Color.FromKnownColor(KnownColor.BlanchedAlmond));
				lst.Add(Color.FromKnownColor(KnownColor.BurlyWood));
				lst.Add(Color.FromKnownColor(KnownColor.Chartreuse));
				lst.Add(Color.FromKnownColor(KnownColor.Chocolate));
				lst.Add(Color.FromKnownColor(KnownColor.Coral));
				lst.Add(Color.FromKnownColor(KnownColor.Cornsilk));
				lst.Add(Color.FromKnownColor(KnownColor.Crimson));
				lst.Add(Color.FromKnownColor(KnownColor.Cyan));
				lst.Add(Color.FromKnownColor(KnownColor.DarkCyan));
				lst.Add(Color.FromKnownColor(KnownColor.DarkMagenta));
				lst.Add(Color.FromKnownColor(KnownColor.DarkOrange));
				lst.Add(Color.FromKnownColor(KnownColor.DarkOrchid));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSalmon));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.DarkTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.DarkViolet));
				lst.Add(Color.FromKnownColor(KnownColor.DeepPink));
				lst.Add(Color.FromKnownColor(KnownColor.DeepSkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.DodgerBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Firebrick));
				lst.Add(Color.FromKnownColor(KnownColor.FloralWhite));
				lst.Add(Color.FromKnownColor(KnownColor.ForestGreen));
				lst.Add(Color.FromKnownColor(KnownColor.Fuchsia));
				lst.Add(Color.FromKnownColor(KnownColor.Gainsboro));
				lst.Add(Color.FromKnownColor(KnownColor.GhostWhite));
				lst.Add(Color.FromKnownColor(KnownColor.Gold));
				lst.Add(Color.FromKnownColor(KnownColor.Goldenrod));
				lst.Add(Color.FromKnownColor(KnownColor.Green));
				lst.Add(Color.FromKnownColor(KnownColor.GreenYellow));
				lst.Add(Color.FromKnownColor(KnownColor.Honeydew));
				lst.Add(Color.FromKnownColor(KnownColor.HotPink));
				lst.Add(Color.FromKnownColor(KnownColor.IndianRed));
				lst.Add(Color.FromKnownColor(KnownColor.Ivory));
				lst.Add(Color.FromKnownColor(KnownColor.Khaki));
				lst.Add(Color.FromKnownColor(KnownColor.Lavender));
				lst.Add(Color.FromKnownColor(KnownColor.LavenderBlush));
				lst.Add(Color.FromKnownColor(KnownColor.LawnGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LemonChiffon));
				lst.Add(Color.FromKnownColor(KnownColor.LightBlue));
				lst.Add(Color.FromKnownColor(KnownColor.LightCoral));
				lst.Add(Color.FromKnownColor(KnownColor.LightCyan));
				lst.Add(Color.FromKnownColor(KnownColor.LightGoldenrodYellow));
				lst.Add(Color.FromKnownColor(KnownColor.LightGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LightGray));
				lst.Add(Color.FromKnownColor(KnownColor.LightPink));
				lst.Add(Color.FromKnownColor(KnownColor.LightSalmon));
				lst.Add(Color.FromKnownColor(KnownColor.LightSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LightSkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.LightYellow));
				lst.Add(Color.FromKnownColor(KnownColor.Lime));
				lst.Add(Color.FromKnownColor(KnownColor.LimeGreen));
				lst.Add(Color.FromKnownColor(KnownColor.Linen));
				lst.Add(Color.FromKnownColor(KnownColor.Magenta));
				lst.Add(Color.FromKnownColor(KnownColor.MediumAquamarine));
				lst.Add(Color.FromKnownColor(KnownColor.MediumOrchid));
				lst.Add(Color.FromKnownColor(KnownColor.MediumPurple));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSlateBlue));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSpringGreen));
				lst.Add(Color.FromKnownColor(KnownColor.MediumTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.MediumVioletRed));
				lst.Add(Color.FromKnownColor(KnownColor.MintCream));
				lst.Add(Color.FromKnownColor(KnownColor.MistyRose));
				lst.Add(Color.FromKnownColor(KnownColor.Moccasin));
				lst.Add(Color.FromKnownColor(KnownColor.NavajoWhite));
				lst.Add(Color.FromKnownColor(KnownColor.OldLace));
				lst.Add(Color.FromKnownColor(KnownColor.Orange));
				lst.Add(Color.FromKnownColor(KnownColor.OrangeRed));
				lst.Add(Color.FromKnownColor(KnownColor.Orchid));
				lst.Add(Color.FromKnownColor(KnownColor.PaleGoldenrod));
				lst.Add(Color.FromKnownColor(KnownColor.PaleGreen));
				lst.Add(Color.FromKnownColor(KnownColor.PaleTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.PaleVioletRed));
				lst.Add(Color.FromKnownColor(KnownColor.PapayaWhip));
				lst.Add(Color.FromKnownColor(KnownColor.PeachPuff));
				lst.Add(Color.FromKnownColor(KnownColor.Pink));
				lst.Add(Color.FromKnownColor(KnownColor.Plum));
				lst.Add(Color.FromKnownColor(KnownColor.PowderBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Red));
				lst.Add(Color.FromKnownColor(KnownColor.RoyalBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Salmon));
				lst.Add(Color.FromKnownColor(KnownColor.SandyBrown));
				lst.Add(Color.FromKnownColor(KnownColor.SeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.SeaShell));
				lst.Add(Color.FromKnownColor(KnownColor.SkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Snow));
				lst.Add(Color.FromKnownColor(KnownColor.SpringGreen));
				lst.Add(Color.FromKnownColor(KnownColor.Thistle));
				lst.Add(Color.FromKnownColor(KnownColor.Tomato));
				lst.Add(Color.FromKnownColor(KnownColor.Turquoise));
				lst.Add(Color.FromKnownColor(KnownColor.Violet));
				lst.Add(Color.FromKnownColor(KnownColor.Wheat));
				lst.Add(Color.FromKnownColor(KnownColor.White));
				lst.Add(Color.FromKnownColor(KnownColor.WhiteSmoke));
				lst.Add(Color.FromKnownColor(KnownColor.Yellow));
				lst.Add(Color.FromKnownColor(KnownColor.YellowGreen));

				return lst;
			}
		}

		/// <summary>
		/// 140 KnownColor entries in alphabetical order, covering the named web colours from
		/// AliceBlue to YellowGreen.
		/// </summary>
		public static List<Color> KnownColors
		{
			get
			{
				List<Color> lst = new List<Color>();

				lst.Add(Color.FromKnownColor(KnownColor.AliceBlue));
				lst.Add(Color.FromKnownColor(KnownColor.AntiqueWhite));
				lst.Add(Color.FromKnownColor(KnownColor.Aqua));
				lst.Add(Color.FromKnownColor(KnownColor.Aquamarine));
				lst.Add(Color.FromKnownColor(KnownColor.Azure));
				lst.Add(Color.FromKnownColor(KnownColor.Beige));
				lst.Add(Color.FromKnownColor(KnownColor.Bisque));
				lst.Add(Color.FromKnownColor(KnownColor.Black));
				lst.Add(Color.FromKnownColor(KnownColor.BlanchedAlmond));
				lst.Add(Color.FromKnownColor(KnownColor.Blue));
				lst.Add(Color.FromKnownColor(KnownColor.BlueViolet));
				lst.Add(Color.FromKnownColor(KnownColor.Brown));
				lst.Add(Color.FromKnownColor(KnownColor.BurlyWood));
				lst.Add(Color.FromKnownColor(KnownColor.CadetBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Chartreuse));
				lst.Add(Color.FromKnownColor(KnownColor.Chocolate));
				lst.Add(Color.FromKnownColor(KnownColor.Coral));
				lst.Add(Color.FromKnownColor(KnownColor.CornflowerBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Cornsilk));
				lst.Add(Color.FromKnownColor(KnownColor.Crimson));
				lst.Add(Color.FromKnownColor(KnownColor.Cyan));
				lst.Add(Color.FromKnownColor(KnownColor.DarkBlue));
				lst.Add(Color.FromKnownColor(KnownColor.DarkCyan));
				lst.Add(Color.FromKnownColor(KnownColor.DarkGoldenrod));
				lst.Add(Color.FromKnownColor(KnownColor.DarkGray));
				lst.Add(Color.FromKnownColor(KnownColor.DarkGreen));
				lst.Add(Color.FromKnownColor(KnownColor.DarkKhaki));
				lst.Add(Color.FromKnownColor(KnownColor.DarkMagenta));
				lst.Add(Color.FromKnownColor(KnownColor.DarkOliveGreen));
				lst.Add(Color.FromKnownColor(KnownColor.DarkOrange));
				lst.Add(Color.FromKnownColor(KnownColor.DarkOrchid));
				lst.Add(Color.FromKnownColor(KnownColor.DarkRed));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSalmon));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSlateBlue));
				lst.Add(Color.FromKnownColor(KnownColor.DarkSlateGray));
				lst.Add(Color.FromKnownColor(KnownColor.DarkTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.DarkViolet));
				lst.Add(Color.FromKnownColor(KnownColor.DeepPink));
				lst.Add(Color.FromKnownColor(KnownColor.DeepSkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.DimGray));
				lst.Add(Color.FromKnownColor(KnownColor.DodgerBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Firebrick));
				lst.Add(Color.FromKnownColor(KnownColor.FloralWhite));
				lst.Add(Color.FromKnownColor(KnownColor.ForestGreen));
				lst.Add(Color.FromKnownColor(KnownColor.Fuchsia));
				lst.Add(Color.FromKnownColor(KnownColor.Gainsboro));
				lst.Add(Color.FromKnownColor(KnownColor.GhostWhite));
				lst.Add(Color.FromKnownColor(KnownColor.Gold));
				lst.Add(Color.FromKnownColor(KnownColor.Goldenrod));
				lst.Add(Color.FromKnownColor(KnownColor.Gray));
				lst.Add(Color.FromKnownColor(KnownColor.Green));
				lst.Add(Color.FromKnownColor(KnownColor.GreenYellow));
				lst.Add(Color.FromKnownColor(KnownColor.Honeydew));
				lst.Add(Color.FromKnownColor(KnownColor.HotPink));
				lst.Add(Color.FromKnownColor(KnownColor.IndianRed));
				lst.Add(Color.FromKnownColor(KnownColor.Indigo));
				lst.Add(Color.FromKnownColor(KnownColor.Ivory));
				lst.Add(Color.FromKnownColor(KnownColor.Khaki));
				lst.Add(Color.FromKnownColor(KnownColor.Lavender));
				lst.Add(Color.FromKnownColor(KnownColor.LavenderBlush));
				lst.Add(Color.FromKnownColor(KnownColor.LawnGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LemonChiffon));
				lst.Add(Color.FromKnownColor(KnownColor.LightBlue));
				lst.Add(Color.FromKnownColor(KnownColor.LightCoral));
				lst.Add(Color.FromKnownColor(KnownColor.LightCyan));
				lst.Add(Color.FromKnownColor(KnownColor.LightGoldenrodYellow));
				lst.Add(Color.FromKnownColor(KnownColor.LightGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LightGray));
				lst.Add(Color.FromKnownColor(KnownColor.LightPink));
				lst.Add(Color.FromKnownColor(KnownColor.LightSalmon));
				lst.Add(Color.FromKnownColor(KnownColor.LightSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.LightSkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.LightSlateGray));
				lst.Add(Color.FromKnownColor(KnownColor.LightSteelBlue));
				lst.Add(Color.FromKnownColor(KnownColor.LightYellow));
				lst.Add(Color.FromKnownColor(KnownColor.Lime));
				lst.Add(Color.FromKnownColor(KnownColor.LimeGreen));
				lst.Add(Color.FromKnownColor(KnownColor.Linen));
				lst.Add(Color.FromKnownColor(KnownColor.Magenta));
				lst.Add(Color.FromKnownColor(KnownColor.Maroon));
				lst.Add(Color.FromKnownColor(KnownColor.MediumAquamarine));
				lst.Add(Color.FromKnownColor(KnownColor.MediumBlue));
				lst.Add(Color.FromKnownColor(KnownColor.MediumOrchid));
				lst.Add(Color.FromKnownColor(KnownColor.MediumPurple));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSlateBlue));
				lst.Add(Color.FromKnownColor(KnownColor.MediumSpringGreen));
				lst.Add(Color.FromKnownColor(KnownColor.MediumTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.MediumVioletRed));
				lst.Add(Color.FromKnownColor(KnownColor.MidnightBlue));
				lst.Add(Color.FromKnownColor(KnownColor.MintCream));
				lst.Add(Color.FromKnownColor(KnownColor.MistyRose));
				lst.Add(Color.FromKnownColor(KnownColor.Moccasin));
				lst.Add(Color.FromKnownColor(KnownColor.NavajoWhite));
				lst.Add(Color.FromKnownColor(KnownColor.Navy));
				lst.Add(Color.FromKnownColor(KnownColor.OldLace));
				lst.Add(Color.FromKnownColor(KnownColor.Olive));
				lst.Add(Color.FromKnownColor(KnownColor.OliveDrab));
				lst.Add(Color.FromKnownColor(KnownColor.Orange));
				lst.Add(Color.FromKnownColor(KnownColor.OrangeRed));
				lst.Add(Color.FromKnownColor(KnownColor.Orchid));
				lst.Add(Color.FromKnownColor(KnownColor.PaleGoldenrod));
				lst.Add(Color.FromKnownColor(KnownColor.PaleGreen));
				lst.Add(Color.FromKnownColor(KnownColor.PaleTurquoise));
				lst.Add(Color.FromKnownColor(KnownColor.PaleVioletRed));
				lst.Add(Color.FromKnownColor(KnownColor.PapayaWhip));
				lst.Add(Color.FromKnownColor(KnownColor.PeachPuff));
				lst.Add(Color.FromKnownColor(KnownColor.Peru));
				lst.Add(Color.FromKnownColor(KnownColor.Pink));
				lst.Add(Color.FromKnownColor(KnownColor.Plum));
				lst.Add(Color.FromKnownColor(KnownColor.PowderBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Purple));
				lst.Add(Color.FromKnownColor(KnownColor.Red));
				lst.Add(Color.FromKnownColor(KnownColor.RosyBrown));
				lst.Add(Color.FromKnownColor(KnownColor.RoyalBlue));
				lst.Add(Color.FromKnownColor(KnownColor.SaddleBrown));
				lst.Add(Color.FromKnownColor(KnownColor.Salmon));
				lst.Add(Color.FromKnownColor(KnownColor.SandyBrown));
				lst.Add(Color.FromKnownColor(KnownColor.SeaGreen));
				lst.Add(Color.FromKnownColor(KnownColor.SeaShell));
				lst.Add(Color.FromKnownColor(KnownColor.Sienna));
				lst.Add(Color.FromKnownColor(KnownColor.Silver));
				lst.Add(Color.FromKnownColor(KnownColor.SkyBlue));
				lst.Add(Color.FromKnownColor(KnownColor.SlateBlue));
				lst.Add(Color.FromKnownColor(KnownColor.SlateGray));
				lst.Add(Color.FromKnownColor(KnownColor.Snow));
				lst.Add(Color.FromKnownColor(KnownColor.SpringGreen));
				lst.Add(Color.FromKnownColor(KnownColor.SteelBlue));
				lst.Add(Color.FromKnownColor(KnownColor.Tan));
				lst.Add(Color.FromKnownColor(KnownColor.Teal));
				lst.Add(Color.FromKnownColor(KnownColor.Thistle));
				lst.Add(Color.FromKnownColor(KnownColor.Tomato));
				lst.Add(Color.FromKnownColor(KnownColor.Turquoise));
				lst.Add(Color.FromKnownColor(KnownColor.Violet));
				lst.Add(Color.FromKnownColor(KnownColor.Wheat));
				lst.Add(Color.FromKnownColor(KnownColor.White));
				lst.Add(Color.FromKnownColor(KnownColor.WhiteSmoke));
				lst.Add(Color.FromKnownColor(KnownColor.Yellow));
				lst.Add(Color.FromKnownColor(KnownColor.YellowGreen));

				return lst;
			}
		}

		/// <summary>
		/// Copies every value of src, keeping each one's RegistryValueKind, then recurses
		/// depth-first into every subkey. dst must be opened writable. Values already in dst with
		/// the same name are overwritten, while values and subkeys that exist only in dst are left
		/// in place. An empty src copies nothing and returns without error.
		/// </summary>
		public static void CopyTo(this RegistryKey src, RegistryKey dst)
		{
			// Passing GetValueKind keeps, for example, a DWord as a DWord and an ExpandString
			// unexpanded in type. Without it, SetValue would infer the kind from the .NET type of
			// the value.
			foreach (string s in src.GetValueNames())
				dst.SetValue(s, src.GetValue(s), src.GetValueKind(s));
			foreach (string s in src.GetSubKeyNames())
			{
				// The source child is opened read-only and disposed by the using block once its
				// subtree has been copied.
				using (RegistryKey srcChild = src.OpenSubKey(s, false))
				{
					// CreateSubKey opens the child if it already exists, so copying onto an
					// existing tree merges into it rather than failing.
					RegistryKey dstChild = dst.CreateSubKey(s);
					CopyTo(srcChild, dstChild);
					dstChild.Close();
				}
			}
		}

		/// <summary>
		/// Returns the English ordinal suffix. 11, 12 and 13 (and 111, 212 and similar) take "th"
		/// because the tens digit is 1. Traces: 21 gives 21 % 100 = 21, which is outside 11–13,
		/// then 21 % 10 = 1, so "st"; 112 gives 12, so "th"; 103 gives 3, so "rd". A negative input
		/// gives a negative remainder in C#, so it falls to "th".
		/// </summary>
		public static string ToOccurrenceSuffix(this int integer)
		{
			int hundreds = integer % 100;
			if (hundreds >= 11 && hundreds <= 13) return "th";
			switch (integer % 10)
			{
				case 1: return "st";
				case 2: return "nd";
				case 3: return "rd";
				default: return "th";
			}
		}

		/// <summary>
		/// The three-argument signature does not clash with DateTime's own ToString overloads, so
		/// calls with the bool reach this method. After normal formatting, every "nn" is replaced
		/// with the day's lowercase suffix and every "NN" with the uppercase one.
		/// </summary>
		public static string ToString(this DateTime dateTime, string format, bool useExtendedSpecifiers)
		{
			// A custom format passes unrecognised letters such as n through as literal text. For
			// example, day 3 with "dnn MMM" formats to "3nn Mar", and the replacement then turns
			// it into "3rd Mar". The instance string.Replace is ordinal and case-sensitive, so
			// "nn" and "NN" never match each other.
			if (!useExtendedSpecifiers) return dateTime.ToString(format);
			else
				return dateTime.ToString(format).Replace("nn", dateTime.Day.ToOccurrenceSuffix().ToLower()).Replace("NN", dateTime.Day.ToOccurrenceSuffix().ToUpper());

		}



		/// <summary>
		/// With showcuewhenfocus true, wParam 1 keeps the cue text visible while the box has focus
		/// and is still empty. With 0 the cue disappears as soon as the box gains focus. Reading
		/// textbox.Handle forces the native control to be created if it does not yet exist.
		/// </summary>
		public static void CueBanner(this TextBox textbox, bool showcuewhenfocus, string cuetext)
		{
			uint wParam = 0;

			if (showcuewhenfocus)
				wParam = 1;

			SendMessage(textbox.Handle, EM_SETCUEBANNER, (IntPtr)wParam, cuetext);
		}



		/// <summary>
		/// Removes leading '0' characters only. For example, "007" becomes "7" and "120" stays
		/// "120". An all-zero input such as "000" becomes an empty string, so callers that parse
		/// the result must handle that case.
		/// </summary>
		public static string TrimZero(this string str)
		{
			return str.TrimStart(new char[] { '0' });
		}

		/// <summary>
		/// The lookup is case-insensitive, so "monday" matches Monday. Enum.Parse also accepts
		/// numeric strings even when no member has that value. It throws when T is not an enum or
		/// when the text matches nothing.
		/// </summary>
		public static T ParseEnum<T>(this String value)
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}

		/// <summary>
		/// Returns alternate whenever value equals default(T): null for reference types, 0 for
		/// numbers, false for bool. For example, 0.IfDefaultGiveMe(5) gives 5 and
		/// 3.IfDefaultGiveMe(5) gives 3, so a genuine 0 cannot be distinguished from "unset".
		/// </summary>
		public static T IfDefaultGiveMe<T>(this T value, T alternate)
		{
			T defaultValue = default(T);

			if (EqualityComparer<T>.Default.Equals(value, defaultValue))
				return alternate;
			else
				return value;
		}



		/// <summary>
		/// The four PatchAsync overloads funnel into the Uri-plus-token overload. String forms pass
		/// through CreateUri and token-less forms use CancellationToken.None, so request building
		/// lives in one place.
		/// </summary>
		public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content)
		{
			return PatchAsync(client, CreateUri(requestUri), content);
		}

		public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content)
		{
			return PatchAsync(client, requestUri, content, CancellationToken.None);
		}

		public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content, CancellationToken cancellationToken)
		{
			return PatchAsync(client, CreateUri(requestUri), content, cancellationToken);
		}

		/// <summary>
		/// HttpMethod is built from the literal "PATCH" and sent through SendAsync, so the client's
		/// default headers and BaseAddress apply as for any other verb. A relative requestUri is
		/// resolved against BaseAddress, and the content is attached unchanged.
		/// </summary>
		public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content, CancellationToken cancellationToken)
		{
			var method = new HttpMethod("PATCH");
			var request = new HttpRequestMessage(method, requestUri)
			{
				Content = content
			};

			return client.SendAsync(request, cancellationToken);
		}

		/// <summary>
		/// Compares only time.TimeOfDay, ignoring the date and Kind, and both bounds are inclusive.
		/// Equal bounds mean the whole day. An end earlier than the start means the window crosses
		/// midnight.
		/// </summary>
		public static bool IsTimeOfDayBetween(this DateTime time, TimeSpan startTime, TimeSpan endTime)
		{
			if (endTime == startTime)
			{
				return true;
			}
			else if (endTime < startTime)
			{
				// Overnight window case. With start 22:00 and end 06:00, 23:30 passes the second
				// test and 05:00 passes the first, while 12:00 fails both and returns false.
				return time.TimeOfDay <= endTime ||
					time.TimeOfDay >= startTime;
			}
			else
			{
				// Same-day window case. With start 09:00 and end 17:00, exactly 17:00 counts as
				// inside, while 17:00:01 does not.
				return time.TimeOfDay >= startTime &&
					time.TimeOfDay <= endTime;
			}
		}

		/// <summary>
		/// Null or empty text becomes a null Uri, which leaves the choice of address to HttpClient
		/// (its BaseAddress). Other text is accepted as absolute or relative. Text that is not a
		/// valid URI makes the Uri constructor throw before any request is sent.
		/// </summary>
		private static Uri CreateUri(string uri)
		{
			return string.IsNullOrEmpty(uri) ? null : new Uri(uri, UriKind.RelativeOrAbsolute);
		}



		/// <summary>
		/// Wraps the single RectangleF in a one-element array so that DrawRectangles, which does
		/// take RectangleF, can draw it with float coordinates and no rounding to whole pixels.
		/// </summary>
		public static void DrawRectangle(this Graphics g, Pen pen, RectangleF rect)
		{
			g.DrawRectangles(pen, new[] { rect });
		}



		/// <summary>
		/// Acts only when the form is minimised. SW_RESTORE brings the window back to its previous
		/// size and position, including maximised if it was maximised before being minimised.
		/// Normal or maximised forms are left untouched.
		/// </summary>
		public static void Restore(this Form form)
		{
			if (form.WindowState == FormWindowState.Minimized)
				ShowWindow(form.Handle, SW_RESTORE);
		}


		/// <summary>
		/// Strips the suffix repeatedly, not just once: "a.txt.txt".TrimEnd(".txt") gives "a". A
		/// null input is returned as null. A null or empty suffix returns the input unchanged, and
		/// that guard also stops an endless loop, since every string ends with "". EndsWith(string)
		/// here uses the current culture's comparison.
		/// </summary>
		public static string TrimEnd(this string input, string suffixToRemove)
		{
			while (input != null && !string.IsNullOrEmpty(suffixToRemove) && input.EndsWith(suffixToRemove))
			{
				input = input.Substring(0, input.Length - suffixToRemove.Length);
			}
			return input;
		}


		public static bool IsValidEmail(this string email)
		{
			string trimmedEmail = email.Trim();

			// Rejected up front with a plain check rather than left to MailAddress, so a trailing
			// dot such as "user@example." always yields false.
			if (trimmedEmail.EndsWith("."))
			{
				return false;
			}
			try
			{
				// MailAddress receives the untrimmed text. Leading or trailing spaces are handled
				// by its parser, and the comparison on the next line is made against the trimmed
				// form.
				var addr = new System.Net.Mail.MailAddress(email);
				return addr.Address == trimmedEmail;
			}
			catch
			{
				return false;
			}
		}



		public static string Replace(this string str, string strOld, string strNew, StringComparison strComparison)
		{
			// Returns the input unchanged when the old and new text are the same, ordinal, even if
			// the comparison ignores case. This saves a pass that could only give back equal text.
			// strOld must not be null: String.CompareOrdinal accepts null, but the Length check on
			// the next line does not.
			if (String.CompareOrdinal(strOld, strNew) == 0) return str;
			// An empty strOld is returned unchanged: IndexOf would find it at every position and
			// the loop would never move forward. A strOld longer than str is also returned
			// unchanged.
			if (strOld.Length > str.Length || strOld.Length == 0) return str;

			int pos = str.IndexOf(strOld, strComparison);
			if (pos == -1) return str;

			// The builder is only allocated once a first match is known, so the common no-match
			// case returns the original string without copying it.
			StringBuilder strResult = new StringBuilder();
			int count = 0;

			// Copies the text between the previous match end (count) and the current match, then
			// strNew, then resumes searching after the match. Replacements are therefore
			// non-overlapping and inserted text is never re-scanned. Trace for "aXbxc" with "x" to
			// "-" under OrdinalIgnoreCase: match at 1 appends "a-", then match at 3 appends "b-",
			// then the tail appends "c", giving "a-b-c".
			while (pos != -1)
			{
				strResult.Append(str.Substring(count, pos - count));
				strResult.Append(strNew);
				pos = pos + strOld.Length;
				count = pos;
				pos = str.IndexOf(strOld, pos, strComparison);
			}
			// Appends whatever follows the last match; when the last match ends the string this
			// appends an empty string.
			strResult.Append(str.Substring(count));
			return strResult.ToString();
		}



	}
}
