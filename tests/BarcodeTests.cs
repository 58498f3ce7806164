/*
 * xUnit tests that set Barcode properties and save through SetSize and SaveAsImage as a caller
 * would. They judge the PNG by decoding it with ZXing, by bar and space runs across the middle
 * row, or by full- and half-height postal bars. Render is checked on a caller's Graphics. One test
 * writes a registry value and counts every open form, state that parallel tests would share, and
 * the assembly attribute runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AltaFen;
using Microsoft.Win32;
using Xunit;
using ZXing;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class BarcodeTests
{
	static Bitmap Save(Barcode barcode,int width,int height)
	{//像调用程序那样：SetSize再SaveAsImage
		string file=Path.GetTempFileName();
		barcode.SetSize(width,height);
		barcode.SaveAsImage(file,ImageFormat.Png);
		// Loading from a byte copy lets the temp file be deleted at once; a Bitmap opened from a
		// path keeps its file locked.
		Bitmap bitmap=new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
		File.Delete(file);
		return bitmap;
	}

	static string Read(Bitmap bitmap)
	{//ZXing读出的文本，附加码在+之后；读不出时为null
		BarcodeReader reader=new BarcodeReader();
		reader.AutoRotate=true;
		reader.Options.TryHarder=true;
		reader.Options.AssumeCode39CheckDigit=true;
		reader.Options.UseCode39ExtendedMode=true;
		// AssumeGS1 is why the EAN-128, SCC-14 and SSCC-18 expectations start with ]C1.
		reader.Options.AssumeGS1=true;
		reader.Options.PossibleFormats=new List<BarcodeFormat>{BarcodeFormat.CODABAR,BarcodeFormat.CODE_39,BarcodeFormat.CODE_93,
			BarcodeFormat.CODE_128,BarcodeFormat.EAN_8,BarcodeFormat.EAN_13,BarcodeFormat.ITF,BarcodeFormat.MSI,BarcodeFormat.UPC_A,BarcodeFormat.UPC_E};
		Result result=reader.Decode(bitmap);
		if(result==null)
			return null;
		object addOn;
		if(result.ResultMetadata!=null && result.ResultMetadata.TryGetValue(ResultMetadataType.UPC_EAN_EXTENSION,out addOn))
			return result.Text+"+"+addOn;
		return result.Text;
	}

	static bool Dark(Bitmap bitmap,int x,int y)
	{
		return bitmap.GetPixel(x,y).GetBrightness()<0.5f;
	}

	static string Widths(Bitmap bitmap)
	{//中间一行从第一条到最后一条的条和空宽度：n窄w宽
		// Runs start at x = 1, and the first and last runs are dropped, so the row must begin and
		// end in light margin.
		int y=bitmap.Height/2;
		List<int> runs=new List<int>();
		for(int x=1;x<bitmap.Width;x++)
		{
			if(Dark(bitmap,x,y)!=Dark(bitmap,x-1,y) || runs.Count==0)
				runs.Add(0);
			runs[runs.Count-1]++;
		}
		runs.RemoveAt(runs.Count-1);
		runs.RemoveAt(0);
		// Wide means over 1.5 times the narrowest run, in integer maths: with narrow 3, 3*3/2 = 4,
		// so runs of 5 or more are w.
		int narrow=runs.Count==0 ? 1 : int.MaxValue;
		foreach(int run in runs)
			narrow=Math.Min(narrow,run);
		string widths="";
		foreach(int run in runs)
			widths+=run>narrow*3/2 ? "w" : "n";
		return widths;
	}

	static string PostalBars(Bitmap bitmap)
	{//邮政码：1全高条，0半高条
		// Any dark pixel widens top or bottom, so drawn text would spoil the bounds; the postal
		// test turns ShowText off.
		int top=bitmap.Height;
		int bottom=0;
		for(int y=0;y<bitmap.Height;y++)
		{
			for(int x=0;x<bitmap.Width;x++)
			{
				if(Dark(bitmap,x,y))
				{
					top=Math.Min(top,y);
					bottom=y;
				}
			}
		}
		string bars="";
		// A bar starts where the bottom row turns dark, and it is full height if the top row is
		// dark in that column.
		for(int x=1;x<bitmap.Width;x++)
		{
			if(Dark(bitmap,x,bottom) && !Dark(bitmap,x-1,bottom))
				bars+=Dark(bitmap,x,top) ? "1" : "0";
		}
		return bars;
	}

	/// <summary>
	/// Expectations include the digits the control adds: EAN-8 9638507 gets 4
	/// (9·3+6+3·3+8+5·3+0+7·3 = 86, and 10−6 = 4), and Interleaved 123456 gets check 5 plus a
	/// leading 0 for an even count.
	/// </summary>
	[Theory]
	[InlineData(enumSymbology.syCode128,"AB1234cd","AB1234cd")]
	[InlineData(enumSymbology.syCode128A,"CODE A","CODE A")]
	[InlineData(enumSymbology.syCode128B,"Code b","Code b")]
	[InlineData(enumSymbology.syCode128C,"12345","12345")]
	[InlineData(enumSymbology.syEAN128,"10ABC12345","]C110ABC12345")]
	[InlineData(enumSymbology.syEAN128,"ABC123","]C1ABC123")]
	[InlineData(enumSymbology.syEAN8,"9638507","96385074")]
	[InlineData(enumSymbology.syJAN8,"4912345","49123456")]
	[InlineData(enumSymbology.syJAN8,"4512345","45123450")]
	[InlineData(enumSymbology.syInterleaved25,"123456","01234565")]
	[InlineData(enumSymbology.syUPCA,"03600029145","036000291452")]
	[InlineData(enumSymbology.syCode39,"CODE-39","CODE-39")]
	[InlineData(enumSymbology.syCode39Ext,"Code39 ext!","Code39 ext!")]
	[InlineData(enumSymbology.syCode93,"CODE 93","CODE 93")]
	[InlineData(enumSymbology.syEAN13,"590123412345","5901234123457")]
	[InlineData(enumSymbology.syISBN,"0306406152","9780306406157")]
	[InlineData(enumSymbology.syISBN,"080442957X","9780804429573")]
	[InlineData(enumSymbology.syJAN13,"491234567890","4912345678904")]
	[InlineData(enumSymbology.syJAN13,"450123456789","4501234567896")]
	[InlineData(enumSymbology.syUPCE,"04210000526","04252614")]
	[InlineData(enumSymbology.syMSI,"1234","12344")]
	[InlineData(enumSymbology.sySCC14,"10012345678902","]C10110012345678902")]
	[InlineData(enumSymbology.sySSCC18,"001234560000000018","]C100001234560000000018")]
	public void SavedSymbolReadsBack(enumSymbology symbology,string data,string expected)
	{
		Barcode barcode=new Barcode();
		barcode.SymbologyType=symbology;
		barcode.Data=data;
		Assert.Equal(expected,Read(Save(barcode,1000,300)));
	}

	/// <summary>
	/// ZXing leaves the Codabar start and stop characters out of its text, yet reading still needs
	/// A and D drawn correctly.
	/// </summary>
	[Fact]
	public void CodabarDrawsItsStartAndStopCharacters()
	{
		Barcode barcode=new Barcode();
		barcode.SymbologyType=enumSymbology.syCodaBar;
		barcode.Data="40156";
		barcode.CodaBarStartChar=enumCodaBarChar.cbc_A;
		barcode.CodaBarEndChar=enumCodaBarChar.cbc_D;
		Assert.Equal("40156",Read(Save(barcode,1000,300)));
	}

	[Fact]
	public void UpceNumberSystem1HasItsOwnParityAndCheckDigit()
	{
		Barcode barcode=new Barcode();
		barcode.SymbologyType=enumSymbology.syUPCE;
		barcode.UPCESystem=enumUPCESystem.ustSystem1;
		barcode.Data="04210000526";
		Assert.Equal("14252611",Read(Save(barcode,1000,300)));
	}

	[Theory]
	[InlineData(enumSymbology.syUPCA,"03600029145",enumSupplement.spSupplement2,"14","036000291452+14")]
	[InlineData(enumSymbology.syEAN13,"590123412345",enumSupplement.spSupplement5,"52495","5901234123457+52495")]
	public void AddOnReadsBack(enumSymbology symbology,string data,enumSupplement type,string supplement,string expected)
	{
		Barcode barcode=new Barcode();
		barcode.SymbologyType=symbology;
		barcode.Data=data;
		barcode.SupplementType=type;
		barcode.Supplement=supplement;
		Assert.Equal(expected,Read(Save(barcode,1000,300)));
	}

	/// <summary>
	/// Each case breaks a rule: letters in EAN-8, '*' or lowercase with no table row, a JAN-13
	/// prefix other than 45 or 49, or UPC-A digits that do not compress to UPC-E.
	/// </summary>
	[Theory]
	[InlineData(enumSymbology.syEAN8,"12AB")]
	[InlineData(enumSymbology.syCodaBar,"12*4")]
	[InlineData(enumSymbology.syCode39,"code")]
	[InlineData(enumSymbology.syCode93,"code")]
	[InlineData(enumSymbology.syJAN13,"590123412345")]
	[InlineData(enumSymbology.syUPCE,"01234567890")]
	public void WrongDataDrawsNoSymbol(enumSymbology symbology,string data)
	{
		Barcode barcode=new Barcode();
		barcode.SymbologyType=symbology;
		barcode.Data=data;
		Assert.Null(Read(Save(barcode,1000,300)));
	}

	/// <summary>
	/// Each character is its table widths plus a narrow gap; Code 11 starts and ends with nnwwn,
	/// while Matrix 2 of 5 starts with wnnnn plus a gap and ends with wnnnn.
	/// </summary>
	[Theory]
	[InlineData(enumSymbology.syCode11,"123-45","nnwwnn"+"wnnnwn"+"nwnnwn"+"wwnnnn"+"nnwnnn"+"nnwnwn"+"wnwnnn"+"wnwnnn"+"nnwwn")]
	[InlineData(enumSymbology.syMatrix25,"1234","wnnnnn"+"wnnnwn"+"nwnnwn"+"wwnnnn"+"nnwnwn"+"wnnnn")]
	public void BarAndSpaceWidthsFollowTheStandard(enumSymbology symbology,string data,string widths)
	{//Code 11带检验字符5；Matrix 2 of 5无检验字符
		Barcode barcode=new Barcode();
		barcode.SymbologyType=symbology;
		barcode.Data=data;
		barcode.ShowText=false;
		Assert.Equal(widths,Widths(Save(barcode,1000,300)));
	}

	/// <summary>
	/// A full frame bar, then five bars per digit, then the check digit that brings 1+2+3+4+5 = 15
	/// up to 20, then a closing full bar.
	/// </summary>
	[Theory]
	[InlineData(enumSymbology.syPostNet,"1"+"00011"+"00101"+"00110"+"01001"+"01010"+"01010"+"1")]
	[InlineData(enumSymbology.syPlanet,"1"+"11100"+"11010"+"11001"+"10110"+"10101"+"10101"+"1")]
	public void PostalBarsFollowTheStandard(enumSymbology symbology,string bars)
	{//数据12345，检验位5
		Barcode barcode=new Barcode();
		barcode.SymbologyType=symbology;
		barcode.Data="12345";
		barcode.ShowText=false;
		Assert.Equal(bars,PostalBars(Save(barcode,1000,300)));
	}

	[Theory]
	[InlineData(enumOrientation.or90)]
	[InlineData(enumOrientation.or180)]
	[InlineData(enumOrientation.or270)]
	public void RotatedSymbolReadsBack(enumOrientation orientation)
	{
		Barcode barcode=new Barcode();
		barcode.Data="Rotated";
		barcode.Orientation=orientation;
		Assert.Equal("Rotated",Read(Save(barcode,500,500)));
	}

	[Fact]
	public void RenderDrawsAtThePoint()
	{
		Bitmap bitmap=new Bitmap(600,300);
		Graphics graphics=Graphics.FromImage(bitmap);
		graphics.Clear(Color.Yellow);
		Barcode barcode=new Barcode();
		barcode.Data="Render";
		barcode.Render(graphics,new Point(100,50));
		// The point is the top-left corner: just left of it or above it stays yellow, and just
		// inside it is painted white.
		Assert.Equal(Color.Yellow.ToArgb(),bitmap.GetPixel(99,60).ToArgb());
		Assert.Equal(Color.Yellow.ToArgb(),bitmap.GetPixel(110,49).ToArgb());
		Assert.Equal(Color.White.ToArgb(),bitmap.GetPixel(101,51).ToArgb());
		Assert.Equal("Render",Read(bitmap));
	}

	[Fact]
	public void BorderFollowsBorderStyle()
	{
		Barcode barcode=new Barcode();
		int[] darkOnEdge=new int[3];
		foreach(enumBorderStyle style in new enumBorderStyle[]{enumBorderStyle.bsNoBorder,enumBorderStyle.bsDashBorder,enumBorderStyle.bsSolidBorder})
		{
			barcode.BorderStyle=style;
			Bitmap bitmap=Save(barcode,400,200);
			for(int x=0;x<400;x++)
			{
				// A column counts when its top and bottom edge pixels are both dark, and a row
				// when both side pixels are; a solid border gives 400 + 200 = 600.
				if(Dark(bitmap,x,0) && Dark(bitmap,x,199))
					darkOnEdge[(int)style]++;
			}
			for(int y=0;y<200;y++)
			{
				if(Dark(bitmap,0,y) && Dark(bitmap,399,y))
					darkOnEdge[(int)style]++;
			}
		}
		Assert.Equal(0,darkOnEdge[(int)enumBorderStyle.bsNoBorder]);
		Assert.InRange(darkOnEdge[(int)enumBorderStyle.bsDashBorder],100,500);
		Assert.Equal(600,darkOnEdge[(int)enumBorderStyle.bsSolidBorder]);
	}

	[Fact]
	public void TrialOverDrawsNothingAndWarnsOnce()
	{
		string today=DateTime.Now.ToString("yyyyMMdd");
		// Seeds the value with today's date and one suffix; each render below is expected to draw
		// nothing and rewrite the suffix.
		Registry.ClassesRoot.CreateSubKey("SOFTWARE\\key").SetValue("Data",today+"imf");
		int messages=0;
		Timer timer=new Timer();
		timer.Interval=200;
		// A Windows Forms Timer ticks only while a message loop runs, which the modal prompt
		// provides; each tick counts and closes the first open form.
		timer.Tick+=delegate
		{//模态提示出现时关掉它
			foreach(Form form in Application.OpenForms)
			{
				messages++;
				form.Close();
				return;
			}
		};
		timer.Start();
		try
		{
			for(int i=0;i<2;i++)
			{
				Bitmap bitmap=new Bitmap(600,300);
				Graphics graphics=Graphics.FromImage(bitmap);
				graphics.Clear(Color.Yellow);
				Barcode barcode=new Barcode();
				barcode.Render(graphics,new Point(0,0));
				Assert.Equal(Color.Yellow.ToArgb(),bitmap.GetPixel(300,150).ToArgb());
				Assert.Equal(today+"ims",Registry.ClassesRoot.OpenSubKey("SOFTWARE\\key").GetValue("Data"));
			}
			// Two fresh controls rendered, yet exactly one closed form is expected, so the prompt
			// shows only once.
			Assert.Equal(1,messages);
		}
		finally
		{
			timer.Stop();
			// Runs even when an assertion fails, so no later run starts with the key present.
			Registry.ClassesRoot.DeleteSubKeyTree("SOFTWARE\\key");
		}
	}
}
