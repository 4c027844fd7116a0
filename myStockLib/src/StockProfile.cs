/*
 * Keeps one process-wide set of chart display settings: the market list, colors, fonts, pens,
 * brushes and six indicator slots. Each static property reads its value from the single instance.
 * That instance is built when the type is first used. Its constructor runs initialize, which first
 * releases any earlier pens and brushes and empties the market list. It then assigns fixed colors,
 * creates the fonts and builds every pen and brush from those colors. The indicator pen array
 * holds the same Pen objects as the pen setting, and the finalizer disposes them again through
 * disposeResource.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace myStockLib
{
public class StockProfile
{
	/// <summary>
	/// Returns the instance's own list, so a caller that adds or removes markets changes what every
	/// later caller sees.
	/// </summary>
	public static List<StockMarket> Markets
	{
		get { return Instance.markets; }
	}

	public static int CacheDays
	{
		get { return Instance.cacheDays; }
	}

	public static StockFontSetting Fonts
	{
		get { return Instance.fonts; }
	}

	public static StockColorSetting Colors
	{
		get { return Instance.colors; }
	}

	public static StockPenSetting Pens
	{
		get { return Instance.pens; }
	}

	public static StockBrushSetting Brushes
	{
		get { return Instance.brushes; }
	}

	/// <summary>
	/// Both arrays are returned by reference, so writing into an element changes the shared
	/// profile.
	/// </summary>
	public static Color[] IndicatorColors
	{ 
		get { return Instance.indicatorColors; }
	}

	public static Pen[] IndicatorPens
	{
		get { return Instance.indicatorPens; }
	}

	private List<StockMarket> markets = new List<StockMarket>();
	private int cacheDays = 0;

	private StockColorSetting colors = new StockColorSetting();
	private StockPenSetting pens = new StockPenSetting();
	private StockBrushSetting brushes = new StockBrushSetting();
	private StockFontSetting fonts = new StockFontSetting();

	/// <summary>
	/// Six slots, where index 0 to 5 match IndicatorColor1 to IndicatorColor6 and IndicatorPen1 to
	/// IndicatorPen6. They are filled at the end of initialize.
	/// </summary>
	private Color[] indicatorColors = new Color[6];
	private Pen[] indicatorPens = new Pen[6];

	private StockProfile()
	{
		// Instance field initializers run before this body, so the list, settings and arrays
		// already exist when initialize uses them.
		initialize();
	}

	~StockProfile()
	{
		disposeResource();
	}

	private static StockProfile instance = new StockProfile();
	public static StockProfile Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Clearing markets keeps a repeated initialize from adding SH and SZ twice. Each pen and brush
	/// is null-checked before Dispose, because on the first run they may not exist yet.
	/// </summary>
	private void disposeResource()
	{
		markets.Clear();
		cacheDays = 0;

		if (pens.UpLinePen != null)
		{
			pens.UpLinePen.Dispose();
		}

		if (pens.DnLinePen != null)
		{
			pens.DnLinePen.Dispose();
		}

		if (pens.StLinePen != null)
		{
			pens.StLinePen.Dispose();
		}

		if (pens.AxisLinePen != null)
		{
			pens.AxisLinePen.Dispose();
		}

		if (pens.GridLinePen != null)
		{
			pens.GridLinePen.Dispose();
		}

		if (pens.GridSelectedLinePen != null)
		{
			pens.GridSelectedLinePen.Dispose();
		}

		// These pens are the same objects stored in indicatorPens. After this point those array
		// entries refer to disposed pens until initialize refills them.
		if (pens.IndicatorPen1 != null)
		{
			pens.IndicatorPen1.Dispose();
		}

		if (pens.IndicatorPen2 != null)
		{
			pens.IndicatorPen2.Dispose();
		}

		if (pens.IndicatorPen3 != null)
		{
			pens.IndicatorPen3.Dispose();
		}

		if (pens.IndicatorPen4 != null)
		{
			pens.IndicatorPen4.Dispose();
		}

		if (pens.IndicatorPen5 != null)
		{
			pens.IndicatorPen5.Dispose();
		}

		if (pens.IndicatorPen6 != null)
		{
			pens.IndicatorPen6.Dispose();
		}

		if (brushes.BackBrush != null)
		{
			brushes.BackBrush.Dispose();
		}

		if (brushes.UpLineBrush != null)
		{
			brushes.UpLineBrush.Dispose();
		}

		if (brushes.DnLineBrush != null)
		{
			brushes.DnLineBrush.Dispose();
		}

		if (brushes.StLineBrush != null)
		{
			brushes.StLineBrush.Dispose();
		}
	}

	private void initialize()
	{
		// Runs first so that a repeated initialize releases the previous pens and brushes before
		// replacing them.
		disposeResource();

		// Markets are listed in this order, SH first and then SZ.
		markets.Add(StockMarket.SH);
		markets.Add(StockMarket.SZ);

		colors.BackColor = Color.Black;
		colors.UpLineColor = Color.FromArgb(255, 50, 50);
		colors.UpTextColor = Color.FromArgb(255, 50, 50);
		colors.DnLineColor = Color.FromArgb(84, 255, 255);
		colors.DnTextColor = Color.FromArgb(0, 200, 0);
		colors.StLineColor = Color.White;
		colors.StTextColor = Color.White;
		colors.AxisLineColor = Color.FromArgb(176, 0, 0);
		colors.AxisTextColor = Color.FromArgb(255, 50, 50);
		colors.GridTextColor = Color.FromArgb(192, 192, 192);
		colors.GridHiTextColor = Color.FromArgb(240, 248, 136);
		colors.GridHeadBackColor = Color.FromArgb(60, 60, 60);
		colors.GridHeadTextColor = Color.FromArgb(221, 221, 221);
		colors.GridTabBackColor = Color.FromArgb(34, 34, 34);
		colors.GridTabTextColor = Color.FromArgb(221, 221, 221);
		colors.GridTabHiBackColor = Color.FromArgb(85, 0, 0);
		colors.GridTabHiTextColor = Color.FromArgb(255, 255, 255);
		colors.GridLineColor = Color.Black;
		colors.GridSelectedLineColor = Color.Red;
		colors.IndicatorColor1 = Color.FromArgb(250, 250, 250);
		colors.IndicatorColor2 = Color.FromArgb(250, 250, 0);
		colors.IndicatorColor3 = Color.FromArgb(250, 0, 250);
		colors.IndicatorColor4 = Color.FromArgb(0, 250, 0);
		colors.IndicatorColor5 = Color.FromArgb(192, 192, 192);
		colors.IndicatorColor6 = Color.FromArgb(0, 0, 250);
		colors.GraphTextColor = Color.FromArgb(192, 192, 192);
		colors.VolumeTextColor = Color.FromArgb(250, 250, 0);

		// All four fonts use the same family at 11, bold, measured in pixels rather than points.
		fonts.DefaultFont = new Font("宋体", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
		fonts.GridFont = new Font("宋体", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
		fonts.GraphFont = new Font("宋体", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
		fonts.InfoFont = new Font("宋体", 11f, FontStyle.Bold, GraphicsUnit.Pixel);

		// Pens and brushes come after the colors because each one takes its matching color value
		// at this moment. Changing a color later does not change a pen that already exists.
		pens.UpLinePen = new Pen(colors.UpLineColor);
		pens.DnLinePen = new Pen(colors.DnLineColor);
		pens.StLinePen = new Pen(colors.StLineColor);

		pens.AxisLinePen = new Pen(colors.AxisLineColor);

		pens.GridLinePen = new Pen(colors.GridLineColor);
		pens.GridSelectedLinePen = new Pen(colors.GridSelectedLineColor);

		pens.IndicatorPen1 = new Pen(colors.IndicatorColor1);
		pens.IndicatorPen2 = new Pen(colors.IndicatorColor2);
		pens.IndicatorPen3 = new Pen(colors.IndicatorColor3);
		pens.IndicatorPen4 = new Pen(colors.IndicatorColor4);
		pens.IndicatorPen5 = new Pen(colors.IndicatorColor5);
		pens.IndicatorPen6 = new Pen(colors.IndicatorColor6);

		brushes.BackBrush = new SolidBrush(colors.BackColor);
		brushes.UpLineBrush = new SolidBrush(colors.UpLineColor);
		brushes.DnLineBrush = new SolidBrush(colors.DnLineColor);
		brushes.StLineBrush = new SolidBrush(colors.StLineColor);

		// Color is a struct, so these entries are copies, and later changes to colors do not reach
		// this array.
		indicatorColors[0] = colors.IndicatorColor1;
		indicatorColors[1] = colors.IndicatorColor2;
		indicatorColors[2] = colors.IndicatorColor3;
		indicatorColors[3] = colors.IndicatorColor4;
		indicatorColors[4] = colors.IndicatorColor5;
		indicatorColors[5] = colors.IndicatorColor6;

		// Stores references, so each entry is the very Pen held in pens and is disposed along with
		// it.
		indicatorPens[0] = pens.IndicatorPen1;
		indicatorPens[1] = pens.IndicatorPen2;
		indicatorPens[2] = pens.IndicatorPen3;
		indicatorPens[3] = pens.IndicatorPen4;
		indicatorPens[4] = pens.IndicatorPen5;
		indicatorPens[5] = pens.IndicatorPen6;
	}

	public virtual void Load()
	{
	}

	public virtual void Save()
	{
	}
}
}
