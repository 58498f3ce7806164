/*
 * Draws linear barcodes of many symbologies as a Windows Forms control, and can also draw onto any
 * Graphics or save the result to an image file. OnPaint, Render and SaveAsImage each set the
 * target Graphics, origin and area, and then run the same pipeline. That pipeline turns centimetre
 * sizes into pixels from the device DPI and checks the data. It then calls RenderSymbol twice:
 * first a measuring pass that only advances currentX, then a drawing pass that paints. Each Draw
 * method turns characters into bar and space width strings, which DrawPattern and DrawBar paint
 * while moving a shared cursor; DrawTexts then adds the human-readable line. All scratch state
 * lives in instance fields and data is rewritten during the measuring pass, so renders must not
 * overlap and data is restored from originalData at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32;
namespace AltaFen
{//条码组件集
	[ToolboxBitmap(typeof(Barcode), "Barcode.ico")]
	public partial class Barcode : System.Windows.Forms.UserControl
	{//条码控件
		#region 公有变量
		/// <summary>
		/// Filled over the whole drawing area at the start of each drawing pass through backBrush.
		/// </summary>
		private System.Drawing.Color backColor=Color.White;//控件背景色

		private System.Drawing.Color barColor=Color.Black;//条码颜色

		/// <summary>
		/// Multiplier for 'w' elements in DrawPattern; for example a 2 px module with ratio 2 gives
		/// a 4 px wide element.
		/// </summary>
		private float wideToNarrowRatio=2f;//宽窄比

		/// <summary>
		/// Bar length in centimetres; it is turned into pixels as barHeight*crossDpi/2.54, so 1.5
		/// at 96 dpi gives 56 px.
		/// </summary>
		private float barHeight=1.5f;//条码高度

		private enumBorderStyle borderStyle=enumBorderStyle.bsNoBorder;//条码边框样式

		private bool checkDigit=true;//是否需要检验位

		private bool checkDigitToText=true;//是否在文本中显示检验位

		/// <summary>
		/// Stored as the letter itself; the CodaBar properties convert it to and from the enum by
		/// an offset of 65, the code of 'A'.
		/// </summary>
		private char codaBarStartChar='A';//起始字符

		private char codaBarEndChar='B';//终止字符

		/// <summary>
		/// Working copy used by the Draw methods; the measuring pass may append a check digit or a
		/// prefix to it, so it differs from originalData during a render.
		/// </summary>
		private string data="1234";//条码数据

		/// <summary>
		/// The value last accepted by the Data setter; each render copies it back into data when it
		/// ends.
		/// </summary>
		private string originalData="1234";

		private int dataOffset=0;

		private System.Drawing.Font textFont=new Font("Arial",12);//文本字体

		/// <summary>
		/// Narrow module width in centimetres; 0.07 at 96 dpi gives (int)(96*0.07/2.54) = 2 px.
		/// </summary>
		private float narrowBarWidth=0.07f;//以厘米为单位的条码模组宽

		/// <summary>
		/// Number of quarter turns, 0 to 3. It chooses which DPI lies along the bars, how DrawBar
		/// maps the cursor to a rectangle, and the rotation used for text.
		/// </summary>
		private short orientation=0;//旋转角度

		private bool showText=true;//是否显示文本

		/// <summary>
		/// Gap in centimetres between the main symbol and a 2- or 5-digit supplement.
		/// </summary>
		private float supplementGap=0.5f;//条码和附加码的距离

		private string supplement="";//附加码

		/// <summary>
		/// Zero means no supplement; it is compared against the spSupplement2 and spSupplement5
		/// enum values.
		/// </summary>
		private short supplementType=0;//附加码的类型

		private int symbology=(int)enumSymbology.syCode128;//条码类型

		private enumUPCESystem upceSystem=enumUPCESystem.ustSystem0;//UPCE的编码系统

		private Pen pen=Pens.Black;//铅笔

		/// <summary>
		/// When true, DrawBarcode consults the registry check before drawing, and DrawTexts writes
		/// an extra notice line at the top.
		/// </summary>
		private bool checkLicense=true;
		#endregion
		#region 私有变量
		/// <summary>
		/// Bar length in pixels, measured across the bar direction with crossDpi.
		/// </summary>
		private int barPixelHeight;

        /// <summary>
        /// leftTextStart, leftTextEnd, rightTextStart and rightTextEnd are pixel positions recorded
        /// by the EAN/UPC drawers, so DrawTexts can spread digits under each half of the symbol.
        /// </summary>
        private int leftTextEnd;

        private int rightTextStart;

        /// <summary>
        /// Human-readable text. It is cleared before the drawing pass; a Draw method may set it,
        /// and otherwise DrawTexts falls back to data.
        /// </summary>
        private string displayText;

        /// <summary>
        /// Running position along the bar direction. Every drawn or skipped element adds its width;
        /// after the measuring pass, which starts at 0, it holds the full symbol length.
        /// </summary>
        private int currentX;

        private int checkSum;

        private int fontHeight;

        /// <summary>
        /// End of the main symbol before any supplement. Zero means no drawer set it, and DrawTexts
        /// then uses currentX.
        /// </summary>
        private int barcodeEndX;

        private int supplementEndX;

        /// <summary>
        /// drawWidth and drawHeight are the target area. OnPaint takes them from the control,
        /// SetSize sets them, and Render resizes them to fit the symbol.
        /// </summary>
        private int drawHeight;

        private short reserved;

        /// <summary>
        /// Caption drawn above an ISBN symbol, built during the measuring pass.
        /// </summary>
        private string headerText;

        private int leftTextStart;

        /// <summary>
        /// offsetX and offsetY are where the symbol starts inside the area. In orientations 0 and 2
        /// the cursor starts at offsetX; in 1 and 3 it starts at offsetY.
        /// </summary>
        private int offsetX;

        /// <summary>
        /// originX and originY are added to every coordinate, so Render can place the symbol at any
        /// point of another Graphics.
        /// </summary>
        private int originX;//X坐标

        private int moduleWidth;

        /// <summary>
        /// barDpi is the resolution along the direction the cursor moves, and crossDpi is the one
        /// along the bars. They swap for orientations 1 and 3.
        /// </summary>
        private int barDpi;

        /// <summary>
        /// barLeft and barTop give the centred symbol in the unrotated frame; text positions are
        /// based on them because text is drawn under a rotation transform.
        /// </summary>
        private int barLeft;

        private int barTop;

        private int crossDpi;

        private int rightTextEnd;

        private int supplementStartX;

        private int offsetY;

        private int originY;//Y坐标

        /// <summary>
        /// Room kept under the bars for text, or 0 when text is hidden. Bars are drawn with extend
        /// -textAreaHeight so they stop above this band.
        /// </summary>
        private int textAreaHeight;

        private short codeSet;

        private int wideBarWidth;

        private int drawWidth;

        private int dataLength;

        private string errorMessage;//错误提示

        /// <summary>
        /// True during the first pass, which computes the symbol length without painting and is
        /// where drawers append check digits or prefixes to data.
        /// </summary>
        private bool measureOnly;

        /// <summary>
        /// Character buffer read by FindControlChar, FindLowerCase and ChooseCodeSet; DrawEan128
        /// fills it.
        /// </summary>
        private char[] dataChars;//存放条码数据

        /// <summary>
        /// barBrush and backBrush are disposed and recreated on each render so colour changes take
        /// effect.
        /// </summary>
        private SolidBrush barBrush;//画刷

        private SolidBrush backBrush;//画刷

        /// <summary>
        /// Target of all drawing; it is replaced by each OnPaint, Render or SaveAsImage call and
        /// only makes sense during that call.
        /// </summary>
        private System.Drawing.Graphics graphics;//画布

		private System.ComponentModel.Container components=null;//内容容器

		/// <summary>
		/// Registry subkey path under HKEY_CLASSES_ROOT, computed once through
		/// d4485e5ae14ac128.cc381ffa3ede662f and interned.
		/// </summary>
		private static readonly string licenseKeyPath=string.Intern(d4485e5ae14ac128.cc381ffa3ede662f("SOFTWARE\\key",217683633));

        private Microsoft.Win32.RegistryKey licenseKey;
        #endregion
        #region 条码属性
        [
		Description("条码颜色"),
		DefaultValue(typeof(Color), "Black"),
        Category("Barcode")
        ]
        public System.Drawing.Color BarColor
        {
            get{return this.barColor;}
            set
            {
                this.barColor=value;
                this.Invalidate();
            }
        }
        
        [
        Category("Barcode"),
        Description("条码高度"),
        DefaultValue(1.5f)
        ]
        public float BarHeight
        {
            get{return this.barHeight;}
            set
            {
                // Zero or negative heights are ignored and the old value is kept.
                if(value<=0)
                    return;
                this.barHeight=value;
                this.Invalidate();
            }
        }

        [
        Description("条码边框样式"),
        DefaultValue(typeof(enumBorderStyle),"bsNoBorder"),
        Category("Barcode")
        ]
        public new enumBorderStyle BorderStyle
        {
            get{return this.borderStyle;}
            set
            {
                this.borderStyle=value;
                this.Invalidate();
            }
        }

        [
        Description("控件背景色"),
        Category("Barcode")
        ]
        public override System.Drawing.Color BackColor
        {
            get{return this.backColor;}
            set
            {
                this.backColor=value;
                this.Invalidate();
            }
        }

        [
        Description("是否需要检验位"),
        Category("Barcode")
        ]
        public bool CheckDigit
        {
            get{return this.checkDigit;}
            set
            {
                this.checkDigit=value;
                this.Invalidate();
            }
        }

        [
        Description("是否在文本中显示检验位"),
        Category("Barcode")
        ]
        public bool CheckDigitToText
        {
            get{return this.checkDigitToText;}
            set
            {
                this.checkDigitToText=value;
                this.Invalidate();
            }
        }

        [
        Description("起始字符"),
        DefaultValue(typeof(enumCodaBarChar),"cbc_A"),
        Category("Barcode")
        ]
        public enumCodaBarChar CodaBarStartChar
        {
            // Subtracts 65 from the stored letter and parses the resulting number as the enum; for
            // example 'B' gives "1", the member whose value is 1. The setter adds 65 back.
            get{return (enumCodaBarChar)Enum.Parse(typeof(enumCodaBarChar),Convert.ToString(codaBarStartChar-65));}
            set
            {
                codaBarStartChar=Convert.ToChar((short)value+65);
                Invalidate();
            }
        }

        [
        Description("终止字符"),
        DefaultValue(typeof(enumCodaBarChar),"cbc_B"),
        Category("Barcode")
        ]
        public enumCodaBarChar CodaBarEndChar
        {
            get{return (enumCodaBarChar)Enum.Parse(typeof(enumCodaBarChar),Convert.ToString(codaBarEndChar-65));}
            set
            {
                codaBarEndChar=Convert.ToChar((short)value+65);
                Invalidate();
            }
        }        

        [
        Description("条码数据"),
        Category("Barcode"),
        DefaultValue("1234")
        ]
        public string Data
        {
            // Returns originalData rather than data, so a caller never sees a check digit or
            // prefix added during a render.
            get{return originalData;}
            set
            {
                // An empty value is ignored, so Data cannot be set back to empty; later code
                // relies on data having at least one character.
                if(value=="")
                    return;
                originalData=value;
                data=value;
                Invalidate();
            }
        }

        [
        Category("Barcode"),
        Description("以英寸为单位的条码模组宽"),
        DefaultValue(0.07f)
        ]
        public float NarrowBarWidth
        {
            get{return narrowBarWidth;}
            set
            {
                // Zero or negative widths are ignored.
                if(value<=0)
                    return;
                narrowBarWidth=value;
                Invalidate();
            }
        }

		[
        Description("旋转角度"),
        Category("Barcode"),
			DefaultValue(typeof(enumOrientation),"or0")
		]
		public enumOrientation Orientation
		{
			// Parses the stored quarter-turn count as a numeric string, so the enum member with
			// that value is returned.
			get{return (enumOrientation)Enum.Parse(typeof(enumOrientation),orientation.ToString());}
			set
			{
				orientation=(short)Convert.ToInt32(value);
				Invalidate();
			}
		}

        [
        Description("是否显示文本"),
        Category("Barcode")
        ]
        public bool ShowText
        {
            get{return showText;}
            set
            {
                showText=value;
                Invalidate();
            }
        }
        
        [
        Description("附加码的类型"),
        DefaultValue(typeof(enumSupplement),"spNone"),
        Category("Barcode")
        ]
        public enumSupplement SupplementType
        {
            get{return (enumSupplement)Enum.Parse(typeof(enumSupplement),supplementType.ToString());}
            set
            {
                supplementType=(short)Convert.ToInt32(value);
                Invalidate();
            }
        }
        
        [
        Category("Barcode"),
        Description("条码和附加码的距离"),
        DefaultValue("0.5")
        ]
        public float SupplementGap
        {
            get{return supplementGap;}
            set
            {
                // Only exactly zero is rejected; any other value, including a negative one, is
                // stored.
                if(value==0)
                    return;
                supplementGap=value;
                Invalidate();
            }
        }

        [
        Description("文本字体"),
        Category("Barcode")
        ]
        public System.Drawing.Font TextFont
        {
            get{return textFont;}
            set
            {
                textFont=value;
                Invalidate();
            }
        }

        [
        Description("当选择UPC和EAN编码方式时的附加码"),
        DefaultValue(typeof(enumSupplement),"syCodaBar"),
        Category("Barcode")
        ]
        public enumSymbology SymbologyType
        {
            // The stored integer is parsed back through its string form, like the other
            // enum-backed properties.
            get{return (enumSymbology)Enum.Parse(typeof(enumSymbology),symbology.ToString());}
            set
            {
                symbology=Convert.ToInt32(value);
                Invalidate();
            }
        }

        [
        Description("文本字体"),
        Category("Barcode"),
        DefaultValue("")
        ]
        public string Supplement
        {
            get{return supplement;}
            set
            {
                // An empty string is ignored, so a supplement, once set, stays until another
                // non-empty value replaces it; SupplementType decides whether it is drawn.
                if(value=="")
                    return;
                this.supplement=value;
                Invalidate();
            }
        }

        [
        Category("Barcode"),
        Description("UPCE的编码系统"), 
        DefaultValue(typeof(enumUPCESystem),"syCodaBar")
        ]
        public enumUPCESystem UPCESystem
        {
            get{return upceSystem;}
            set
            {
                upceSystem=value;
                Invalidate();
            }
        }
        
        [
        Description("宽窄比"),
        Category("Barcode"),DefaultValue("2.0")
        ]
        public float Wide2NarrowRatio
        {
            get{ return wideToNarrowRatio;}
            set
            {
                // A zero ratio is ignored; other values are taken as given.
                if(value==0)
                    return;
                this.wideToNarrowRatio=value;
                Invalidate();
            }
        }
        #endregion
        public Barcode()
		{//构造函数
            InitializeComponent();
		}

   		/// <summary>
   		/// The layout is centred on the control size, so a resize must trigger a repaint to centre
   		/// it again.
   		/// </summary>
   		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			this.Invalidate ();
		}

		public override void Refresh()
		{
			base.Refresh ();
			this.Invalidate();
		}

		/// <summary>
		/// Paints at the control's top-left, with the whole client size as the area. Any exception
		/// from drawing is discarded, so a bad value leaves a partly drawn or blank control instead
		/// of an error, and a full garbage collection runs after each paint.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{//画图函数
			base.OnPaint(e);
			this.graphics=e.Graphics;
			this.drawWidth=(short)Width;
			this.drawHeight=(short)Height;
			originX=0;
			originY=0;
			try
			{
				try
				{
					this.DrawBarcode();
				}
				catch(Exception)
				{
				}
			}
			finally
			{
				System.GC.Collect();
			}
		}
        #region 函数
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components!=null )
					this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Pipeline shared by OnPaint and SaveAsImage: it sets up units and DPI, passes the
		/// registry check, works out pixel sizes and brushes, then either shows an error message or
		/// measures, centres, draws and adds the border.
		/// </summary>
		private void DrawBarcode()
		{
			// All later arithmetic is in device pixels, so DPI values convert centimetres
			// directly.
			this.graphics.PageUnit=GraphicsUnit.Pixel;
			// Sideways orientations lay the symbol along the vertical axis, so the DPI along the
			// cursor direction must come from DpiY.
			if(this.orientation==0 || this.orientation==2)
			{
				this.barDpi=(int)this.graphics.DpiX;
				this.crossDpi=(int)this.graphics.DpiY;
			}
			else
			{
				this.barDpi=(int)this.graphics.DpiY;
				this.crossDpi=(int)this.graphics.DpiX;
			}
			// A false result stops the render before anything is painted; an exception from the
			// check is ignored and drawing goes on.
			if(this.checkLicense)
			{
				try
				{
					try
					{
						if(!this.CheckLicenseData())
							return;
					}
					catch(Exception)
					{
					}
				}
				finally
				{
					System.GC.Collect();
				}
			}
			if(this.barHeight!=0)
				this.barPixelHeight=(int)(float)(this.barHeight*this.crossDpi/2.54);
			if(this.narrowBarWidth!=0)
				this.moduleWidth=(int)(this.barDpi*this.narrowBarWidth/2.54);
			// The wide width is computed before the module is clamped. If the module came out 0 it
			// becomes 1, and a wide width of 0 or 1 is then recomputed from the clamped module,
			// for example 1*2 = 2.
			this.wideBarWidth=(int)((double)this.moduleWidth*this.wideToNarrowRatio);
			if(this.moduleWidth<=0)
				this.moduleWidth=1;
			if(this.wideBarWidth<=1)
				this.wideBarWidth=(int)((double)this.moduleWidth*this.wideToNarrowRatio);
			if(this.backBrush!=null)
				this.backBrush.Dispose();
			if(this.barBrush!=null)
				this.barBrush.Dispose();
			this.backBrush=new SolidBrush(this.backColor);
			this.barBrush=new SolidBrush(this.barColor);
			// On invalid input, the message set by ValidateData is centred in the area in bar
			// colour, in place of the symbol.
			if(!this.ValidateData())
			{
				SizeF size=this.graphics.MeasureString(this.errorMessage,this.textFont);
				int left=(this.drawWidth-(int)size.Width)/2;
				int top=(this.drawHeight-(int)size.Height)/2;
				this.graphics.DrawString(this.errorMessage,this.textFont,this.barBrush,left,top);
				return;
			}
			this.fontHeight=(int)this.textFont.GetHeight()-4;
			if(this.showText)
				this.textAreaHeight=(int)this.textFont.GetHeight()-4;
			else
				this.textAreaHeight=0;
			// The measuring pass starts both offsets at 0, so currentX afterwards equals the
			// symbol length in pixels.
			this.measureOnly=true;
			this.offsetY=0;
			this.offsetX=0;
			this.RenderSymbol();
			// Centres the symbol. For example, with width 328 and a symbol 200 px long, offsetX =
			// 64. For sideways orientations the length runs vertically, so it centres offsetY
			// instead.
			if(this.orientation==0 || this.orientation==2)
			{
				this.offsetY=(this.drawHeight-this.barPixelHeight-this.textAreaHeight)/2;
				this.offsetX=(this.drawWidth-this.currentX)/2;
			}
			else
			{
				this.offsetX=(this.drawWidth-this.barPixelHeight-this.textAreaHeight)/2;
				this.offsetY=(this.drawHeight-this.currentX)/2;
			}
			// These always use the unrotated frame, because the rotated text is placed relative to
			// them.
			this.barTop=(this.drawHeight-this.barPixelHeight-this.textAreaHeight)/2;
			this.barLeft=(this.drawWidth-this.currentX)/2;
			// A symbol larger than the area starts at the edge and runs past the far side instead
			// of being cut on both sides.
			if(this.offsetX<0)
				this.offsetX=0;
			if(this.offsetY<0)
				this.offsetY=0;
			// Clearing displayText before the drawing pass lets each drawer decide whether to set
			// it.
			this.measureOnly=false;
			this.displayText="";
			this.RenderSymbol();
			// Undoes check digits or prefixes the measuring pass appended, so the next render
			// starts from the user's data.
			this.data=this.originalData;
			switch(this.borderStyle)
			{
				case enumBorderStyle.bsDashBorder:
					this.DrawBorder(false);
					break;
				case enumBorderStyle.bsSolidBorder:
					this.DrawBorder(true);
					break;
			}
		}

		/// <summary>
		/// Runs one pass over the chosen symbology. In the drawing pass it paints the background
		/// first and the text last; in the measuring pass it only advances currentX.
		/// </summary>
		private void RenderSymbol()
		{
			if(!this.measureOnly)
				this.graphics.FillRectangle(this.backBrush,this.originX,this.originY,this.drawWidth,this.drawHeight);
			// The cursor starts at whichever offset lies along the direction of the symbol's
			// length.
			if(this.orientation==0 || this.orientation==2)
				this.currentX=this.offsetX;
			else
				this.currentX=this.offsetY;
			this.barcodeEndX=0;
			// A symbology with no case here draws nothing and leaves the cursor where it is.
			switch((enumSymbology)this.symbology)
			{
				case enumSymbology.syCodaBar:
					this.DrawCodaBar();
					break;
				case enumSymbology.syCode11:
					this.DrawCode11();
					break;
				case enumSymbology.syCode128:
					this.DrawCode128Auto();
					break;
				case enumSymbology.syCode128A:
				case enumSymbology.syCode128B:
				case enumSymbology.syCode128C:
					this.DrawCode128Fixed();
					break;
				case enumSymbology.syCode39:
					this.DrawCode39();
					break;
				case enumSymbology.syCode39Ext:
					this.DrawCode39Ext();
					break;
				case enumSymbology.syCode93:
					this.DrawCode93();
					break;
				case enumSymbology.syEAN128:
					this.DrawEan128();
					break;
				case enumSymbology.syEAN13:
					this.DrawEan13();
					break;
				case enumSymbology.syEAN8:
					this.DrawEan8();
					break;
				case enumSymbology.syInterleaved25:
					this.DrawInterleaved25();
					break;
				case enumSymbology.syISBN:
					this.DrawIsbn();
					break;
				case enumSymbology.syJAN13:
					this.DrawJan13();
					break;
				case enumSymbology.syJAN8:
					this.DrawJan8();
					break;
				case enumSymbology.syMatrix25:
					this.DrawCode25();
					break;
				case enumSymbology.syMSI:
					this.DrawMsi();
					break;
				case enumSymbology.syPlanet:
					this.DrawPlanet();
					break;
				case enumSymbology.syPostNet:
					this.DrawPostNet();
					break;
				case enumSymbology.sySSCC18:
					this.DrawSscc18();
					break;
				case enumSymbology.sySCC14:
					this.DrawScc14();
					break;
				case enumSymbology.syUPCA:
					this.DrawUpcA();
					break;
				case enumSymbology.syUPCE:
					this.DrawUpcE();
					break;
			}
			if(this.measureOnly)
				return;
			// DrawBar already maps bars into the rotated position, so only text needs this
			// transform. It rotates about the centre of the area by -90, -180 or -270 degrees.
			Matrix matrix=new Matrix();
			PointF center=new Point(this.originX+this.drawWidth/2,this.originY+this.drawHeight/2);
			if(this.orientation==1)
			{
				matrix.RotateAt(-90f,center,MatrixOrder.Append);
			}
			else if(this.orientation==2)
			{
				matrix.RotateAt(-180f,center,MatrixOrder.Append);
			}
			else if(this.orientation==3)
			{
				matrix.RotateAt(-270f,center,MatrixOrder.Append);
			}
			this.graphics.Transform=matrix;
			this.DrawTexts();
			// Clears the rotation so the border drawn next is upright.
			this.graphics.ResetTransform();
			matrix.Dispose();
		}

		/// <summary>
		/// When length is positive the text must have exactly that length and all digits, for
		/// example ("12a",3) gives false. When length is 0 nothing is checked and the result is
		/// true.
		/// </summary>
		private bool IsNumeric(string text,int length)
		{
			char[] chars=text.ToCharArray();
			if(text.Length!=length)
			{
				if(length>0)
					return false;
			}
			for(int i=length-1;i>=0;i--)
			{
				char ch = chars[i];
				if(ch < '0' || ch > '9')
					return false;
			}
			return true;
		}

		/// <summary>
		/// Case 2 computes a Code 128 value with no table: codes 32 to 127 map to 0 to 95, and 195
		/// to 202 map to 95 to 102, so char 199 gives 99. ValidateData passes the symbology's
		/// integer value as table, so its lookups depend on those values matching these case
		/// numbers.
		/// </summary>
		private int GetCharIndex(int table,string ch)
		{//字符在编码表中的行号，不在表中时为-1
			string[,] rows=null;
			switch(table)
			{
				case 0:
					rows=Constants.CodaBarTable;
					break;
				case 1:
					rows=Constants.Code11Table;
					break;
				case 2:
					if(ch[0]>=' ' && ch[0]<=127)
						return ch[0]-32;
					if(ch[0]>=195 && ch[0]<=202)
						return ch[0]-100;
					return -1;
				case 6:
					rows=Constants.Code39Table;
					break;
				case 8:
					rows=Constants.Code93Table;
					break;
				case 40:
					rows=Constants.EANLeftATable;
					break;
				case 42:
					rows=Constants.EANRightTable;
					break;
				case 43:
					rows=Constants.UPCALeftTable;
					break;
				case 44:
					rows=Constants.UPCARightTable;
					break;
				case 45:
					rows=Constants.UPCEANEvenTable;
					break;
				case 46:
					rows=Constants.UPCEANOddTable;
					break;
				case 47:
					rows=Constants.Table25;
					break;
				default:
					return -1;
			}
			// Linear search on column 0; the first match wins.
			for(int i=0;i<rows.GetLength(0);i++)
			{
				if(rows[i,0]==ch)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Checks data, and a supplement if one is used, against the rules of the chosen symbology,
		/// and sets errorMessage when they fail. Symbologies without a case here, such as extended
		/// Code 39, pass unchecked.
		/// </summary>
		private bool ValidateData()
		{
			bool valid=true;
			// Supplements only count for EAN-8, UPC-A, UPC-E, ISBN and EAN-13; for other
			// symbologies any supplement text is ignored.
			if(this.supplementType>0 && (this.symbology==(int)enumSymbology.syEAN8 || this.symbology==(int)enumSymbology.syUPCA || this.symbology==(int)enumSymbology.syUPCE || this.symbology==(int)enumSymbology.syISBN || this.symbology==(int)enumSymbology.syEAN13))
			{
				if(this.supplementType==(int)enumSupplement.spSupplement2)
					valid=this.IsNumeric(this.supplement,2);
				else if(this.supplementType==(int)enumSupplement.spSupplement5)
					valid=this.IsNumeric(this.supplement,5);
				if(!valid)
				{
					if(this.supplementType==(int)enumSupplement.spSupplement2)
						this.errorMessage="Wrong Supplement 2";
					else if(this.supplementType==(int)enumSupplement.spSupplement5)
						this.errorMessage="Wrong Supplement 5";
					return false;
				}
			}
			int length=this.data.Length;
			char[] chars=this.data.ToCharArray();
			switch((enumSymbology)this.symbology)
			{
				// JAN-8 needs 7 digits starting with 45 or 49, for example "4912345".
				case enumSymbology.syJAN8:
					valid=this.IsNumeric(this.data,7);
					if(!valid)
						this.errorMessage="7 digits are expected.";
					else if(chars[0]!='4' || (chars[1]!='9' && chars[1]!='5'))
					{
						this.errorMessage="The leading 45 or 49 is expected.";
						valid=false;
					}
					break;
				case enumSymbology.syJAN13:
					valid=this.IsNumeric(this.data,12);
					if(!valid)
						this.errorMessage="12 digits are expected.";
					else if(chars[0]!='4' || (chars[1]!='9' && chars[1]!='5'))
					{
						this.errorMessage="The leading 45 or 49 is expected.";
						valid=false;
					}
					break;
				case enumSymbology.sySSCC18:
				case enumSymbology.sySCC14:
					if(length%2!=0)
					{
						this.errorMessage="Even length message is required.";
						valid=false;
					}
					break;
				// Accepts ten digits, or nine digits followed by an upper-case 'X'.
				case enumSymbology.syISBN:
					valid=this.IsNumeric(this.data,10) || (length==10 && chars[9]=='X' && this.IsNumeric(this.data.Substring(0,9),9));
					if(!valid)
						this.errorMessage="10 digits are expected.";
					break;
				case enumSymbology.syUPCA:
				case enumSymbology.syUPCE:
					// UPC-E input is the full 11-digit UPC-A form; it is also rejected when
					// GetUpceDigits finds no zero-suppression rule that fits.
					valid=this.IsNumeric(this.data,11);
					if(!valid)
						this.errorMessage="11 digits are expected.";
					else if(this.symbology==(int)enumSymbology.syUPCE && this.GetUpceDigits()==null)
					{
						this.errorMessage="No UPC-E zero suppression fits.";
						valid=false;
					}
					break;
				case enumSymbology.syEAN13:
					valid=this.IsNumeric(this.data,12);
					if(!valid)
						this.errorMessage="12 digits are expected.";
					break;
				case enumSymbology.syEAN8:
					valid=this.IsNumeric(this.data,7);
					if(!valid)
						this.errorMessage="7 digits are expected.";
					break;
				case enumSymbology.syCodaBar:
				case enumSymbology.syCode11:
				case enumSymbology.syCode39:
				case enumSymbology.syCode93:
					for(int i=length-1;i>=0;i--)
					{
						if(this.GetCharIndex(this.symbology,""+chars[i])<0)
						{
							valid=false;
							this.errorMessage="Wrong Data Format";
							break;
						}
					}
					break;
				case enumSymbology.syCode128:
				case enumSymbology.syCode128A:
				case enumSymbology.syCode128B:
				case enumSymbology.syCode128C:
					// Code 128 only rejects characters above 127; how each character is encoded is
					// left to the drawers.
					for(int i=length-1;i>=0;i--)
					{
						if(chars[i]>127)
						{
							valid=false;
							this.errorMessage="Wrong Data Format";
							break;
						}
					}
					break;
				case enumSymbology.syInterleaved25:
				case enumSymbology.syMatrix25:
				case enumSymbology.syMSI:
				case enumSymbology.syPlanet:
				case enumSymbology.syPostNet:
					// Passing the data's own length makes IsNumeric check every character.
					valid=this.IsNumeric(this.data,length);
					if(!valid)
						this.errorMessage="Only numeric characters are allowed.";
					break;
			}
			return valid;
		}

		/// <summary>
		/// Splits the span [left,right) evenly among the characters and gives leftover pixels, one
		/// each, to the first characters. For example, 50 px for 6 digits gives 8 px each, plus 1
		/// px extra for the first two.
		/// </summary>
		private void DrawSpacedText(int left,int right,int y,string text)
		{
			int charWidth=(right-left)/text.Length;
			int remainder=(right-left)-charWidth*text.Length;
			int[] extra=new int[100];
			int index=0;
			for(int i=0;i<remainder;i++)
			{
				if(extra[index]==0)
					extra[index]=1;
				index++;
				if(index>text.Length-1)
					index=0;
			}
			int x=left;
			for(int i=0;i<text.Length;i++)
			{
				this.DrawText(x,x+charWidth+extra[i],y,text.Substring(i,1),true,false);
				x+=charWidth+extra[i];
			}
		}

		/// <summary>
		/// Writes the human-readable line after the drawing pass, under the rotation set by
		/// RenderSymbol. EAN/UPC layouts rely on data still holding the check digit appended in the
		/// measuring pass, which DrawBarcode only removes after this runs.
		/// </summary>
		private void DrawTexts()
		{
			if(this.barcodeEndX==0)
				this.barcodeEndX=this.currentX;
			if(this.displayText.CompareTo("")==0)
				this.displayText=this.data;
			// The font height is used as the width of the single-digit slots outside the guard
			// bars.
			int charWidth=this.textFont.Height;
			if(this.checkLicense)
			{
				string notice=string.Intern(d4485e5ae14ac128.cc381ffa3ede662f("",1432214357));
				if(this.orientation==0 || this.orientation==2)
					this.DrawText(0,this.drawWidth,0,notice,false,false);
				else
					this.DrawText(0,this.drawWidth,(this.drawHeight-this.drawWidth)/2,notice,false,false);
			}
			if(!this.showText)
				return;
			// Text sits just below the bars, measured from barTop.
			int textY=this.barPixelHeight+this.barTop;
			// Supplement digits go at barTop, above the supplement bars, which DrawSupplement2 and
			// DrawSupplement5 start one font height lower.
			if(this.supplementType>0 && (this.symbology==(int)enumSymbology.syEAN8 || this.symbology==(int)enumSymbology.syUPCA || this.symbology==(int)enumSymbology.syUPCE || this.symbology==(int)enumSymbology.syISBN || this.symbology==(int)enumSymbology.syEAN13))
				this.DrawText(this.supplementStartX,this.supplementEndX,this.barTop,this.supplement,true,false);
			if(this.symbology==(int)enumSymbology.syISBN)
				this.DrawText(this.barLeft,this.barcodeEndX,this.barTop-this.textFont.Height,this.headerText,false,true);
			if(this.symbology==(int)enumSymbology.syPostNet)
			{
				this.DrawText(this.barLeft,this.barcodeEndX,textY,this.displayText,false,true);
				return;
			}
			// EAN-13 style: the first digit sits left of the start guard, then two groups of six
			// digits under the two halves.
			if(this.symbology==(int)enumSymbology.syISBN || this.symbology==(int)enumSymbology.syEAN13 || this.symbology==(int)enumSymbology.syJAN13)
			{
				this.DrawText(this.barLeft-charWidth,this.barLeft,textY,this.displayText.Substring(0,1),false,false);
				this.DrawSpacedText(this.leftTextStart,this.leftTextEnd,textY,this.displayText.Substring(1,6));
				this.DrawSpacedText(this.rightTextStart,this.rightTextEnd,textY,this.displayText.Substring(7,6));
				return;
			}
			if(this.symbology==(int)enumSymbology.syEAN8 || this.symbology==(int)enumSymbology.syJAN8)
			{
				this.DrawSpacedText(this.leftTextStart,this.leftTextEnd,textY,this.displayText.Substring(0,4));
				this.DrawSpacedText(this.rightTextStart,this.rightTextEnd,textY,this.displayText.Substring(4,4));
				return;
			}
			if(this.symbology==(int)enumSymbology.syUPCA)
			{
				this.DrawText(this.barLeft-charWidth,this.barLeft,textY,this.displayText.Substring(0,1),false,false);
				this.DrawSpacedText(this.leftTextStart,this.leftTextEnd,textY,this.displayText.Substring(1,5));
				this.DrawSpacedText(this.rightTextStart,this.rightTextEnd,textY,this.displayText.Substring(6,5));
				this.DrawText(this.barcodeEndX+3,this.barcodeEndX+3+charWidth,textY,this.displayText.Substring(11,1),true,false);
				return;
			}
			// UPC-E has no centre guard, so its six digits are spread from leftTextStart to
			// rightTextEnd, between the system digit and the check digit.
			if(this.symbology==(int)enumSymbology.syUPCE)
			{
				this.DrawText(this.barLeft-charWidth,this.barLeft,textY,this.displayText.Substring(0,1),false,false);
				this.DrawSpacedText(this.leftTextStart,this.rightTextEnd,textY,this.displayText.Substring(1,6));
				this.DrawText(this.barcodeEndX+1,this.barcodeEndX+1+charWidth,textY,this.displayText.Substring(7,1),true,false);
				return;
			}
			// All other symbologies centre the whole text under the bars.
			this.DrawText(this.barLeft,this.barcodeEndX,textY+1,this.displayText,false,true);
		}

		/// <summary>
		/// Adds one element of the given width along the cursor direction and paints it if it is a
		/// bar. top shortens the bar from its starting end, and extend lengthens it (guards use
		/// half a font height minus the text band). For orientation 0 with offsetY 10, top 0,
		/// height 56, text 14 and extend -14, the bar covers y 10 to 66. Orientations 1 and 2 count
		/// the cursor back from drawHeight or drawWidth so the symbol reads the right way.
		/// </summary>
		private void DrawBar(int width,int top,int extend,bool isBar)
		{
			int left=0;
			int upper=0;
			int right=0;
			int lower=0;
			if(isBar)
			{
				if(this.orientation==0)
				{
					left=this.currentX+this.originX;
					upper=this.offsetY+top+this.originY;
					right=left+width;
					lower=upper+this.barPixelHeight+this.textAreaHeight+extend-top;
				}
				else if(this.orientation==1)
				{
					left=this.offsetX+top+this.originX;
					upper=this.drawHeight-this.currentX-width+this.originY;
					right=left+this.barPixelHeight+this.textAreaHeight+extend-top;
					lower=upper+width;
				}
				else if(this.orientation==2)
				{
					left=this.drawWidth-this.currentX-width+this.originX;
					upper=this.offsetY-extend+this.originY;
					right=left+width;
					lower=upper+this.barPixelHeight+this.textAreaHeight+extend-top;
				}
				else if(this.orientation==3)
				{
					left=this.offsetX-extend+this.originX;
					upper=this.currentX+this.originY;
					right=left+this.barPixelHeight+this.textAreaHeight+extend-top;
					lower=upper+width;
				}
				if(!this.measureOnly)
					this.graphics.FillRectangle(this.barBrush,left,upper,right-left,lower-upper);
			}
			// Spaces paint nothing but still move the cursor by their width.
			this.currentX+=width;
		}

		/// <summary>
		/// Centres text inside a box from left to right that is one font height tall, starting at
		/// y. For sideways orientations, shiftLeft and shiftRight move the box edges from an
		/// offsetY-based position to a barLeft-based one, since the rotated text frame centres on
		/// barLeft.
		/// </summary>
		private void DrawText(int left,int right,int y,string text,bool shiftLeft,bool shiftRight)
		{
			int x1=left+this.originX;
			if((this.orientation==1 || this.orientation==3) && shiftLeft)
				x1=x1-this.offsetY+this.barLeft;
			int y1=y+this.originY;
			// On devices above 300 dpi the text is pushed down by one font height.
			if(this.graphics.DpiX>300f)
				y1+=this.textFont.Height;
			int x2=x1+right-left;
			if((this.orientation==1 || this.orientation==3) && shiftRight)
				x2=x2-this.offsetY+this.barLeft;
			int y2=y1+this.textFont.Height;
			SizeF size=this.graphics.MeasureString(text,this.textFont);
			x1=(x2-x1-(int)size.Width)/2+x1;
			y1=(y2-y1-(int)size.Height)/2+y1;
			this.graphics.DrawString(text,this.textFont,this.barBrush,new Point(x1,y1));
		}

		/// <summary>
		/// Element i is a bar when colors[i] is 'b' and a space otherwise. Its width is 'n' or '1'
		/// for one module, 'w' for the wide width, or '2' to '4' for that many modules; any other
		/// width character draws and advances nothing. For example, ("bwb","112") gives bar 1,
		/// space 1, bar 2 modules. widths must be at least as long as colors.
		/// </summary>
		private void DrawPattern(string colors,string widths,int top,int extend)
		{
			char[] colorChars=colors.ToCharArray();
			char[] widthChars=widths.ToCharArray();
			for(int i=0;i<=colors.Length-1;i++)
			{
				bool isBar=colorChars[i]=='b';
				char width=widthChars[i];
				if(width=='n')
					this.DrawBar(this.moduleWidth,top,extend,isBar);
				else if(width=='w')
					this.DrawBar(this.wideBarWidth,top,extend,isBar);
				else if(width=='1')
					this.DrawBar(this.moduleWidth,top,extend,isBar);
				else if(width=='2')
					this.DrawBar(this.moduleWidth*2,top,extend,isBar);
				else if(width=='3')
					this.DrawBar(this.moduleWidth*3,top,extend,isBar);
				else if(width=='4')
					this.DrawBar(this.moduleWidth*4,top,extend,isBar);
			}
		}

		/// <summary>
		/// Each '0' draws a half-length bar, cut from its starting end; any other character draws a
		/// full bar. Each bar is followed by a one-module gap, added here because DrawBar only adds
		/// the bar's width.
		/// </summary>
		private void DrawPostalBars(string pattern)
		{
			char[] chars=pattern.ToCharArray();
			for(int i=0;i<pattern.Length;i++)
			{
				int top;
				if(chars[i]=='0')
					top=this.barPixelHeight/2;
				else
					top=0;
				this.DrawBar(this.moduleWidth,top,-this.textAreaHeight,true);
				this.currentX+=this.moduleWidth;
			}
		}

		private void DrawBorder(bool solid)
		{//画边框，solid为false时为虚线
			// A new pen is built and disposed on each call, so the border always uses the current
			// bar colour.
			this.pen=new Pen(this.barColor);
			if(!solid)
				this.pen.DashStyle=DashStyle.Dash;
			// Width and height are reduced by one so the right and bottom lines fall inside the
			// area.
			this.graphics.DrawRectangle(this.pen,this.originX,this.originY,this.drawWidth-1,this.drawHeight-1);
			this.pen.Dispose();
		}

		/// <summary>
		/// Draws a 2-digit add-on after the gap, shorter than the main bars so its digits fit above
		/// them. The value mod 4 chooses the parity: "34" gives 34%4 = 2, so "EO", meaning the
		/// first digit uses the even table and the second the odd table.
		/// </summary>
		private void DrawSupplement2()
		{
			// The gap is converted from centimetres: 0.5 at 96 dpi moves the cursor 18 px.
			this.currentX=(int)(this.currentX+this.barDpi*this.supplementGap/2.54);
			this.supplementStartX=this.currentX;
			this.DrawPattern("bwb","112",this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
			char[] digits=this.supplement.ToCharArray();
			char[] parity=new string[]{"OO","OE","EO","EE"}[Convert.ToInt16(this.supplement)%4].ToCharArray();
			for(int i=0;i<2;i++)
			{
				string digit=""+digits[i];
				if(parity[i]!='E')
				{
					int index=this.GetCharIndex(46,digit);
					this.DrawPattern("wbwb",Constants.UPCEANOddTable[index,1],this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
				}
				else
				{
					int index=this.GetCharIndex(45,digit);
					this.DrawPattern("wbwb",Constants.UPCEANEvenTable[index,1],this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
				}
				// A narrow space and bar separate the digits, but not after the last one.
				if(i<1)
					this.DrawPattern("wb","11",this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
			}
			this.supplementEndX=this.currentX;
		}

		/// <summary>
		/// Draws a 5-digit add-on. Its parity pattern comes from the last decimal digit of
		/// 3×(digits in odd places from the right) + 9×(digits in even places). For example,
		/// "12345" gives 3×(5+3+1) + 9×(4+2) = 81, so row 1 of Suplement5Table.
		/// </summary>
		private void DrawSupplement5()
		{
			bool odd=true;
			int oddSum=0;
			int evenSum=0;
			char[] digits=this.supplement.ToCharArray();
			for(int i=this.supplement.Length-1;i>=0;i--)
			{
				int value=Convert.ToInt16(""+digits[i]);
				if(odd)
					oddSum+=value;
				else
					evenSum+=value;
				odd=!odd;
			}
			string total=Convert.ToString(oddSum*3+evenSum*9,10);
			// Taking the last character of the decimal total is the same as total mod 10.
			int check=total.ToCharArray()[total.Length-1]-48;
			string parity=Constants.Suplement5Table[check];
			this.currentX=(int)(this.currentX+this.barDpi*this.supplementGap/2.54);
			this.supplementStartX=this.currentX;
			this.DrawPattern("bwb","112",this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
			char[] parityChars=parity.ToCharArray();
			for(int i=0;i<5;i++)
			{
				string digit=""+digits[i];
				if(parityChars[i]!='E')
				{
					int index=this.GetCharIndex(46,digit);
					this.DrawPattern("wbwb",Constants.UPCEANOddTable[index,1],this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
				}
				else
				{
					int index=this.GetCharIndex(45,digit);
					this.DrawPattern("wbwb",Constants.UPCEANEvenTable[index,1],this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
				}
				if(i<4)
					this.DrawPattern("wb","11",this.textFont.Height,this.textFont.Height/2-this.textAreaHeight);
			}
			this.supplementEndX=this.currentX;
		}

		/// <summary>
		/// Mod-10 check digit with weight 3 on the rightmost digit and on every second digit after
		/// it. For example, "1234567" gives 3×(7+5+3+1) + (6+4+2) = 60, so check 0. The input is
		/// assumed to be digits.
		/// </summary>
		private char CalculateCheckDigit(string digits)
		{
			bool odd=true;
			int oddSum=0;
			int evenSum=0;
			char[] chars=digits.ToCharArray();
			for(int i=digits.Length-1;i>=0;i--)
			{
				char ch=chars[i];
				if(odd)
					oddSum+=ch-48;
				else
					evenSum+=ch-48;
				odd=!odd;
			}
			int check=(oddSum*3+evenSum)%10;
			if(check!=0)
				check=10-check;
			return System.Convert.ToChar(check+48);
		}

		private void DrawCodaBar()
		{
			// The chosen start and stop letters surround the data, and every character, including
			// the stop, is followed by a narrow gap taken from the extra "n".
			char[] chars=(""+this.codaBarStartChar+this.data+this.codaBarEndChar).ToCharArray();
			for(int i=0;i<chars.Length;i++)
			{
				int index=this.GetCharIndex(0,""+chars[i]);
				this.DrawPattern("bwbwbwbw",Constants.CodaBarTable[index,1]+"n",0,-this.textAreaHeight);
			}
		}

		/// <summary>
		/// Code 11 with one optional check character: the sum of each character's table row times
		/// weights 1 to 10, restarting from the right, mod 11. For example, if "1","2","3" sat on
		/// rows 1, 2, 3, the sum would be 3×1 + 2×2 + 1×3 = 10, so row 10. The start and stop
		/// patterns are the same.
		/// </summary>
		private void DrawCode11()
		{
			string digit="";
			string pattern="";
			int sum=0;
			this.DrawPattern("bwbwbw","nnwwnn",0,-this.textAreaHeight);
			int weight=1;
			this.dataLength=this.data.Length;
			char[] chars=this.data.ToCharArray();
			for(int i=this.dataLength-1;i>=0;i--)
			{
				digit=""+chars[i];
				sum+=this.GetCharIndex(1,digit)*weight;
				weight++;
				if(weight==11)
					weight=1;
			}
			int check=sum%11;
			for(int i=0;i<this.dataLength;i++)
			{
				digit=""+chars[i];
				int index=this.GetCharIndex(1,digit);
				pattern=Constants.Code11Table[index,1]+"n";
				this.DrawPattern("bwbwbw",pattern,0,-this.textAreaHeight);
			}
			if(this.checkDigit)
			{
				pattern=Constants.Code11Table[check,1]+"n";
				this.DrawPattern("bwbwbw",pattern,0,-this.textAreaHeight);
				if(!this.measureOnly && this.checkDigitToText)
					this.displayText=this.data+Constants.Code11Table[check,0];
			}
			this.DrawPattern("bwbwbw","nnwwnn",0,-this.textAreaHeight);
		}

		/// <summary>
		/// Encodes every character in the one Code 128 set chosen by the symbology; on the first
		/// character that set cannot hold, it starts over with DrawCode128Auto. The checksum is the
		/// start value plus each code times its 1-based position, mod 103. For example, set B with
		/// "AB" gives 104 + 33 + 2×34 = 205, and 205 % 103 = 102.
		/// </summary>
		private void DrawCode128Fixed()
		{
			int[] codes=new int[500];
			int count=this.data.Length;
			int sum=0;
			char[] chars=this.data.ToCharArray();
			if(this.symbology==(int)enumSymbology.syCode128A)
			{
				for(int i=0;i<=count-1;i++)
				{
					if(chars[i]>=' ' && chars[i]<='_')
						codes[i]=chars[i]-32;
					else if(chars[i]<=31)
						codes[i]=chars[i]+64;
					else
					{
						this.DrawCode128Auto();
						return;
					}
				}
				this.DrawPattern("bwbwbw","211412",0,-this.textAreaHeight);
				sum=103;
			}
			else if(this.symbology==(int)enumSymbology.syCode128B)
			{
				for(int i=0;i<=count-1;i++)
				{
					if(chars[i]<' ' || chars[i]>127)
					{
						this.DrawCode128Auto();
						return;
					}
					codes[i]=chars[i]-32;
				}
				this.DrawPattern("bwbwbw","211214",0,-this.textAreaHeight);
				sum=104;
			}
			else if(this.symbology==(int)enumSymbology.syCode128C)
			{
				// Set C packs digit pairs into 00 to 99. An odd last character gets code 100
				// (switch to set B) and then its set-B value, and count becomes the number of
				// codes written.
				int i=0;
				int n=0;
				while(i<=count-1)
				{
					if(i+1>count-1)
					{
						codes[n++]=100;
						if(chars[i]<' ' || chars[i]>127)
						{
							this.DrawCode128Auto();
							return;
						}
						codes[n++]=chars[i]-32;
						i++;
					}
					else
					{
						if(chars[i]<'0' || chars[i]>'9' || chars[i+1]<'0' || chars[i+1]>'9')
						{
							this.DrawCode128Auto();
							return;
						}
						codes[n++]=(chars[i]-48)*10+(chars[i+1]-48);
						i+=2;
					}
				}
				count=n;
				this.DrawPattern("bwbwbw","211232",0,-this.textAreaHeight);
				sum=105;
			}
			int weight=1;
			for(int i=0;i<=count-1;i++)
			{
				this.DrawPattern("bwbwbw",Constants.Code128Table[codes[i]],0,-this.textAreaHeight);
				sum+=weight*codes[i];
				weight++;
			}
			int check=sum%103;
			this.DrawPattern("bwbwbw",Constants.Code128Table[check],0,-this.textAreaHeight);
			this.DrawPattern("bwbwbwb","2331112",0,-this.textAreaHeight);
		}

		private void DrawCode128Auto()
		{
			string encoded="";
			string text=this.data;
			char[] chars=text.ToCharArray();
			int length=text.Length;
			int sum=103;
			byte mode=66;
			char first=chars[0];
			char start=(char)204;
			// Starts in set B unless the first character is a control character (set A), or the
			// data begins with four digits or with char 198 (set C).
			if(first<' ')
				start=(char)203;
			if(length>3 && first>'/' && first<':' && chars[1]>'/' && chars[1]<':' && chars[2]>'/' && chars[2]<':' && chars[3]>'/' && chars[3]<':')
				start=(char)205;
			if(first==198)
				start=(char)205;
			if(start==203)
			{
				mode=65;
				sum=103;
				this.DrawPattern("bwbwbw","211412",0,-this.textAreaHeight);
			}
			if(start==204)
			{
				mode=66;
				sum=104;
				this.DrawPattern("bwbwbw","211214",0,-this.textAreaHeight);
			}
			if(start==205)
			{
				mode=67;
				sum=105;
				this.DrawPattern("bwbwbw","211232",0,-this.textAreaHeight);
			}
			int index=1;
			while(index<=length)
			{
				int code=chars[index-1];
				if(index<length-1 && code==202)
				{
					encoded+=(char)code;
					index++;
					continue;
				}
				bool pair=false;
				// Switches to or stays in set C for a digit pair when four digits follow; while
				// already in C, two digits are enough.
				if(index<=length-3 && code>47 && code<58 && chars[index]>'/' && chars[index]<':' && chars[index+1]>'/' && chars[index+1]<':' && chars[index+2]>'/' && chars[index+2]<':')
					pair=true;
				else if(index<=length-1 && code>47 && code<58 && chars[index]>'/' && chars[index]<':' && mode==67)
					pair=true;
				if(pair)
				{
					if(mode!=67)
					{
						encoded+=(char)199;
						mode=67;
					}
					// Pairs below 95 are stored as value+32, and pairs 95 to 99 as value+100, so
					// GetCharIndex brings either back: "97" becomes char 197 and then value 97.
					code=(chars[index-1]-48)*10+(chars[index]-48);
					if(code<95 && code>=0)
						encoded+=(char)(code+32);
					else if(code>94)
						encoded+=(char)(code+100);
					index+=2;
					continue;
				}
				// Control characters, and any character below 96 while in set A, go in set A;
				// controls are stored +96, so TAB (9) becomes 105, value 73, which is 9+64.
				if(code<32 || (mode==65 && code<96))
				{
					if(mode!=65)
					{
						encoded+=(char)201;
						mode=65;
					}
					if(code<32)
						encoded+=(char)(code+96);
					else
						encoded+=(char)code;
				}
				else if(code>31 && code<127)
				{
					if(mode!=66)
					{
						encoded+=(char)200;
						mode=66;
					}
					encoded+=(char)code;
				}
				index++;
			}
			int weight=1;
			char[] encodedChars=encoded.ToCharArray();
			for(int i=0;i<encoded.Length;i++)
			{
				int value=this.GetCharIndex(2,""+encodedChars[i]);
				if(value>=0)
				{
					this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
					sum+=value*weight;
				}
				weight++;
			}
			int check=sum%103;
			this.DrawPattern("bwbwbw",Constants.Code128Table[check],0,-this.textAreaHeight);
			this.DrawPattern("bwbwbwb","2331112",0,-this.textAreaHeight);
		}

		/// <summary>
		/// GS1-128 variant: it always starts in set C with FNC1 (value 102) right after the start
		/// character, then moves between sets A, B and C using lookahead. mode holds 65, 66 or 67,
		/// the codes of 'A', 'B' and 'C', so it can be compared with ChooseCodeSet's result.
		/// </summary>
		private void DrawEan128()
		{
			this.dataChars=this.data.ToCharArray();
			int mode=67;
			int sum=105;
			int weight=1;
			int value=0;
			int length=this.data.Length;
			this.DrawPattern("bwbwbw","211232",0,-this.textAreaHeight);
			for(int i=0;i<length;i++)
			{
				if(i==0 && weight==1)
				{
					value=102;
					this.DrawPattern("bwbwbw",Constants.Code128Table[102],0,-this.textAreaHeight);
					sum+=value*weight;
					weight++;
				}
				if(mode==67)
				{
					bool handled=false;
					if(i<length-1 && this.dataChars[i]>='0' && this.dataChars[i]<='9' && this.dataChars[i+1]>='0' && this.dataChars[i+1]<='9')
					{
						value=(this.dataChars[i]-48)*10+(this.dataChars[i+1]-48);
						if(value>=0)
						{
							this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
							sum+=value*weight;
							weight++;
						}
						i++;
						handled=true;
					}
					// A lone digit in set C switches to A (101) when a control character comes
					// before any lowercase letter, or to B (100) otherwise, and is drawn as
					// digit+16; '7' gives 23, its value in both sets.
					if(!handled && this.dataChars[i]>='0' && this.dataChars[i]<='9')
					{
						mode=66;
						if(i<length-1 && this.FindControlChar(i+1)<this.FindLowerCase(i+1))
							mode=65;
						value=100;
						if(mode==65)
							value=101;
						sum+=value*weight;
						weight++;
						this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
						value=this.dataChars[i]-48+16;
						this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
						sum+=value*weight;
						weight++;
						handled=true;
					}
					// For a non-digit in set C, the set chosen by lookahead is latched, and i--
					// makes the loop handle the same character again in that set.
					if(!handled)
					{
						mode=this.ChooseCodeSet(i);
						i--;
						if(mode==65)
						{
							this.DrawPattern("bwbwbw",Constants.Code128Table[101],0,-this.textAreaHeight);
							sum+=101*weight;
							weight++;
						}
						else if(mode==66)
						{
							this.DrawPattern("bwbwbw",Constants.Code128Table[100],0,-this.textAreaHeight);
							sum+=100*weight;
							weight++;
						}
					}
					continue;
				}
				// Outside set C, four digits ahead trigger a switch to C (99), and the first digit
				// is handled again.
				if(this.ChooseCodeSet(i)=='C')
				{
					this.DrawPattern("bwbwbw",Constants.Code128Table[99],0,-this.textAreaHeight);
					sum+=99*weight;
					weight++;
					mode=67;
					i--;
					continue;
				}
				value=this.GetCode128Value(this.dataChars[i],(char)mode);
				// A character set A cannot hold but B can either latches to B (100), when no
				// control character comes before the next lowercase letter, or emits the shift
				// value 98.
				if(mode==65 && value==-1 && this.GetCode128Value(this.dataChars[i],'B')>=0)
				{
					if(this.FindControlChar(i)>=this.FindLowerCase(i))
					{
						value=100;
						mode=66;
					}
					else
						value=98;
					this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
					sum+=value*weight;
					weight++;
				}
				if(mode==66 && value==-1 && this.GetCode128Value(this.dataChars[i],'A')>=0)
				{
					if(this.FindControlChar(i)>this.FindLowerCase(i))
						value=98;
					else
					{
						value=101;
						mode=65;
					}
					this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
					sum+=value*weight;
					weight++;
				}
				value=this.GetCode128Value(this.dataChars[i],(char)mode);
				if(value>=0)
				{
					this.DrawPattern("bwbwbw",Constants.Code128Table[value],0,-this.textAreaHeight);
					sum+=value*weight;
					weight++;
				}
			}
			int check=sum%103;
			this.DrawPattern("bwbwbw",Constants.Code128Table[check],0,-this.textAreaHeight);
			this.DrawPattern("bwbwbwb","2331112",0,-this.textAreaHeight);
		}

		/// <summary>
		/// Set A holds 32 to 95 (values 0 to 63) and control characters 0 to 31 (values 64 to 95);
		/// set B holds 32 to 127 (values 0 to 95). Any other set letter, including 'C', gives -1.
		/// </summary>
		private int GetCode128Value(char ch,char set)//ch待转化数据，set当前编码表
		{
			if(set=='A')
			{
				if(ch>=' ' && ch<='_')
					return ch-32;
				if(ch<=31)
					return ch+64;
				return -1;
			}
			if(set!='B')
				return -1;
			if(ch>=' ' && ch<='_')
				return ch-32;
			if(ch>='`' && ch<=127)
				return ch-32;
			return -1;
		}

		/// <summary>
		/// Returns the first index at or after start that holds a control character, or 9999 when
		/// there is none, so "none" always compares as farthest away.
		/// </summary>
		private int FindControlChar(int start)
		{
			for(int i=start;i<this.dataChars.Length;i++)
			{
				if(this.dataChars[i]<' ')
					return i;
			}
			return 9999;
		}

		private int FindLowerCase(int start)
		{
			for(int i=start;i<this.dataChars.Length;i++)
			{
				if(this.dataChars[i]>='a' && this.dataChars[i]<='z')
					return i;
			}
			return 9999;
		}

		/// <summary>
		/// 'C' when four digits begin at start (the length test keeps the reads in bounds).
		/// Otherwise 'A' if a control character comes before the first lowercase letter, else 'B';
		/// with neither present both searches give 9999 and 'B' wins.
		/// </summary>
		private char ChooseCodeSet(int start)
		{
			int length=this.dataChars.Length;
			if(length>=start+4
				&& this.dataChars[start]>='0' && this.dataChars[start]<='9'
				&& this.dataChars[start+1]>='0' && this.dataChars[start+1]<='9'
				&& this.dataChars[start+2]>='0' && this.dataChars[start+2]<='9'
				&& this.dataChars[start+3]>='0' && this.dataChars[start+3]<='9')
			{
				return 'C';
			}
			return (this.FindControlChar(start)<this.FindLowerCase(start)) ? 'A' : 'B';
		}

		private void DrawCode39()
		{
			int sum=0;
			char[] chars=this.data.ToCharArray();
			// Row 43 of Code39Table is used as both start and stop; every character gets a
			// trailing narrow gap, but the stop drawn at the end does not.
			this.DrawPattern("bwbwbwbwbw",Constants.Code39Table[43,1]+"n",0,-this.textAreaHeight);
			for(int i=0;i<chars.Length;i++)
			{
				int index=this.GetCharIndex(6,""+chars[i]);
				this.DrawPattern("bwbwbwbwbw",Constants.Code39Table[index,1]+"n",0,-this.textAreaHeight);
				sum+=index;
			}
			if(this.checkDigit)
			{
				// The optional check character is the table row whose index is the sum of all data
				// row indexes mod 43.
				this.DrawPattern("bwbwbwbwbw",Constants.Code39Table[sum%43,1]+"n",0,-this.textAreaHeight);
				if(!this.measureOnly && this.checkDigitToText)
					this.displayText=this.data+Constants.Code39Table[sum%43,0];
			}
			this.DrawPattern("bwbwbwbwb",Constants.Code39Table[43,1],0,-this.textAreaHeight);
		}

		/// <summary>
		/// Replaces each character with the Code 39 sequence that Code39ExtTable holds at that
		/// character's code, draws it as plain Code 39, then puts the original text back in data
		/// and uses it as the visible text.
		/// </summary>
		private void DrawCode39Ext()
		{
			string text=this.data;
			this.data="";
			for(int i=0;i<text.Length;i++)
				this.data+=Constants.Code39ExtTable[text[i]];
			this.DrawCode39();
			this.data=text;
			this.displayText=text;
		}

		/// <summary>
		/// Code 93 always adds two check values. C is the sum of values times weights 1 to 20
		/// counted from the right, mod 47. K is computed the same way with weights 1 to 15 over the
		/// data plus C. For three values a, b, c the C weights are 3, 2, 1.
		/// </summary>
		private void DrawCode93()
		{
			int count=this.data.Length;
			int[] values=new int[count+2];
			char[] chars=this.data.ToCharArray();
			for(int i=0;i<count;i++)
				values[i]=this.GetCharIndex(8,""+chars[i]);
			for(int maxWeight=20;maxWeight>=15;maxWeight-=5)
			{//检验字符C的权为1至20，K的权为1至15
				int sum=0;
				for(int i=0;i<count;i++)
					sum+=values[i]*((count-1-i)%maxWeight+1);
				// Appending here with count++ makes the K pass include C as its rightmost value.
				values[count++]=sum%47;
			}
			this.DrawPattern("bwbwbw","111141",0,-this.textAreaHeight);
			for(int i=0;i<count;i++)
				this.DrawPattern("bwbwbw",Constants.Code93Table[values[i],1],0,-this.textAreaHeight);
			this.DrawPattern("bwbwbwb","1111411",0,-this.textAreaHeight);
		}

		/// <summary>
		/// The measuring pass appends the check digit, so the drawing pass sees 13 digits. The
		/// first digit is not drawn as bars; it selects the EAN13ParityTable row that decides odd
		/// (set A) or even encoding for digits 2 to 7. Digits 8 to 13 use the right-hand table.
		/// </summary>
		private void DrawEan13()
		{
			int index=0;
			if(this.measureOnly)
				this.data=this.data+this.CalculateCheckDigit(this.data);
			// Guard bars get an extend of half a font height minus the text band, so they reach
			// down into the text area.
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.leftTextStart=this.currentX;
			char[] chars=this.data.ToCharArray();
			char[] parity=Constants.EAN13ParityTable[chars[0]-48].ToCharArray();
			for(int i=1;i<13;i++)
			{
				string digit=""+chars[i];
				if(i>6)
				{
					index=this.GetCharIndex(42,digit);
					this.DrawPattern("bwbw",Constants.EANRightTable[index,1],0,-this.textAreaHeight);
				}
				else if(parity[i-1]!='E')
				{
					index=this.GetCharIndex(40,digit);
					this.DrawPattern("wbwb",Constants.EANLeftATable[index,1],0,-this.textAreaHeight);
				}
				else
				{
					index=this.GetCharIndex(45,digit);
					this.DrawPattern("wbwb",Constants.UPCEANEvenTable[index,1],0,-this.textAreaHeight);
				}
				// The text spans stop one module inside the centre guard, so the digit groups sit
				// closer to it.
				if(i==6)
				{
					this.leftTextEnd=this.currentX+this.moduleWidth;
					this.DrawPattern("wbwbw","nnnnn",0,this.textFont.Height/2-this.textAreaHeight);
					this.rightTextStart=this.currentX-this.moduleWidth;
				}
			}
			this.rightTextEnd=this.currentX;
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.barcodeEndX=this.currentX;
			if(this.supplementType==(int)enumSupplement.spSupplement2)
			{
				this.DrawSupplement2();
				return;
			}
			if(this.supplementType==(int)enumSupplement.spSupplement5)
				this.DrawSupplement5();
		}

		/// <summary>
		/// Same layout as EAN-13 with four digits on each side, all left digits from set A and no
		/// parity digit; the measuring pass appends the check digit, making 8.
		/// </summary>
		private void DrawEan8()
		{
			int index=0;
			if(this.measureOnly)
				this.data=this.data+this.CalculateCheckDigit(this.data);
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.leftTextStart=this.currentX;
			char[] chars=this.data.ToCharArray();
			for(int i=0;i<8;i++)
			{
				string digit=""+chars[i];
				if(i>3)
				{
					index=this.GetCharIndex(42,digit);
					this.DrawPattern("bwbw",Constants.EANRightTable[index,1],0,-this.textAreaHeight);
				}
				else
				{
					index=this.GetCharIndex(40,digit);
					this.DrawPattern("wbwb",Constants.EANLeftATable[index,1],0,-this.textAreaHeight);
				}
				if(i==3)
				{
					this.leftTextEnd=this.currentX+this.moduleWidth;
					this.DrawPattern("wbwbw","nnnnn",0,this.textFont.Height/2-this.textAreaHeight);
					this.rightTextStart=this.currentX-this.moduleWidth;
				}
			}
			this.rightTextEnd=this.currentX;
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.barcodeEndX=this.currentX;
			if(this.supplementType==(int)enumSupplement.spSupplement2)
			{
				this.DrawSupplement2();
				return;
			}
			if(this.supplementType==(int)enumSupplement.spSupplement5)
				this.DrawSupplement5();
		}

		/// <summary>
		/// Digits are drawn in pairs, so a leading zero is added when the count, including an
		/// optional check digit, would be odd. For example, "12345" with a check digit needs no
		/// padding (5+1), while "1234" with a check digit becomes "01234" plus the check. The check
		/// is mod 10 with weight 3 from the rightmost digit, taken over the padded digits.
		/// </summary>
		private void DrawInterleaved25()
		{
			string digit;
			string digits;
			bool odd=true;
			this.DrawPattern("bwbw","nnnn",0,-this.textAreaHeight);
			this.dataLength=this.data.Length;
			if(this.dataLength%2==0 && this.checkDigit)
				digits="0"+this.data;
			else if(this.dataLength%2==1 && !this.checkDigit)
				digits="0"+this.data;
			else
				digits=this.data;
			int oddSum=0;
			int evenSum=0;
			char[] chars=digits.ToCharArray();
			for(int i=digits.Length-1;i>=0;i--)
			{
				digit=""+chars[i];
				if(odd)
					oddSum+=this.GetCharIndex(47,digit);
				else
					evenSum+=this.GetCharIndex(47,digit);
				odd=!odd;
			}
			int check=(oddSum*3+evenSum)%10;
			if(check!=0)
				check=10-check;
			digit=""+System.Convert.ToChar(check+48);
			if(this.checkDigit)
			{
				digits+=digit;
				chars=digits.ToCharArray();
			}
			// In each pair, the first digit's five widths become bars and the second digit's
			// become the spaces between them.
			for(int i=0;i<digits.Length;i+=2)
			{
				int barIndex=this.GetCharIndex(47,""+chars[i]);
				int spaceIndex=this.GetCharIndex(47,""+chars[i+1]);
				for(int k=0;k<5;k++)
				{
					digit=""+Constants.Table25[barIndex,1].ToCharArray()[k];
					this.DrawPattern("b",digit,0,-this.textAreaHeight);
					digit=""+Constants.Table25[spaceIndex,1].ToCharArray()[k];
					this.DrawPattern("w",digit,0,-this.textAreaHeight);
				}
			}
			// Stop pattern is a wide bar, a narrow space and a narrow bar.
			this.DrawPattern("bwb","wnn",0,-this.textAreaHeight);
			if(this.checkDigitToText)
				this.displayText=digits;
			else
				this.displayText=this.data;
		}

		/// <summary>
		/// The measuring pass builds the caption from the ten characters in fixed 1-3-5-1 groups
		/// and turns data into "978" plus the first nine characters, so DrawEan13 adds a new check
		/// digit. For example, "0306406152" gives "ISBN 0-306-40615-2" and bars for 9780306406157.
		/// </summary>
		private void DrawIsbn()
		{
			if(this.measureOnly)
			{
				this.headerText="ISBN ";
				this.headerText=this.headerText+this.data.Substring(0,1)+"-";
				this.headerText=this.headerText+this.data.Substring(1,3)+"-";
				this.headerText=this.headerText+this.data.Substring(4,5)+"-";
				this.headerText=this.headerText+this.data.Substring(9,1);
				this.data="978"+this.data.Substring(0,9);
			}
			this.DrawEan13();
		}

		private void DrawJan13()
		{
			this.DrawEan13();
		}

		private void DrawJan8()
		{
			this.DrawEan8();
		}

		/// <summary>
		/// Each digit's table pattern gets a trailing narrow gap; the start and stop patterns are
		/// the same.
		/// </summary>
		private void DrawCode25()
		{
			this.DrawPattern("bwbwbw","wnnnnn",0,-this.textAreaHeight);
			char[] chars=this.data.ToCharArray();
			this.dataLength=this.data.Length;
			for(int i=0;i<this.dataLength;i++)
			{
				int index=this.GetCharIndex(47,""+chars[i]);
				string pattern=Constants.Table25[index,1]+"n";
				this.DrawPattern("bwbwbw",pattern,0,-this.textAreaHeight);
			}
			this.DrawPattern("bwbwbw","wnnnnn",0,-this.textAreaHeight);
		}

		/// <summary>
		/// MSI with an optional mod-10 check. The digits in odd places from the right are joined
		/// into one number (rightmost first), which is doubled; its digits are added to the digits
		/// in even places. For example, "1234" gives 42×2 = 84, then 8+4+3+1 = 16, so check 4.
		/// </summary>
		private void DrawMsi()
		{
			// Two adjacent 'b' elements form one start bar two modules wide, followed by a space.
			this.DrawPattern("bbw","nnn",0,-this.textAreaHeight);
			int sum=0;
			int oddNumber=0;
			bool odd=true;
			char[] chars=this.data.ToCharArray();
			this.dataLength=this.data.Length;
			for(int i=this.dataLength-1;i>=0;i--)
			{
				char ch=chars[i];
				if(odd)
					oddNumber=oddNumber*10+(ch-48);
				else
					sum+=ch-48;
				odd=!odd;
			}
			oddNumber=oddNumber*2;
			string doubled=System.Convert.ToString(oddNumber,10);
			char[] doubledChars=doubled.ToCharArray();
			for(int i=doubled.Length-1;i>=0;i--)
				sum+=doubledChars[i]-48;
			for(int i=0;i<this.dataLength;i++)
			{
				// The digit value is used directly as the MSITable row.
				int index=chars[i]-48;
				this.DrawPattern("bwbwbwbw",Constants.MSITable[index,1],0,-this.textAreaHeight);
			}
			sum%=10;
			if(sum!=0)
				sum=10-sum;
			this.displayText=this.data;
			if(this.checkDigit)
			{
				this.DrawPattern("bwbwbwbw",Constants.MSITable[sum,1],0,-this.textAreaHeight);
				if(!this.measureOnly && this.checkDigitToText)
					this.displayText=this.displayText+Constants.MSITable[sum,0];
			}
			this.DrawPattern("bwwb","nnnn",0,-this.textAreaHeight);
		}

		/// <summary>
		/// Draws digits as full and half bars between two full frame bars, with an optional check
		/// digit: 10 minus the digit sum mod 10, so "12345" (sum 15) gets 5. Only the drawing pass
		/// appends it to data, so the text shows it without changing the measured length.
		/// </summary>
		private void DrawPlanet()
		{
			int sum=0;
			string digits=this.data;
			this.DrawPostalBars("1");
			char[] chars=this.data.ToCharArray();
			this.dataLength=this.data.Length;
			for(int i=this.dataLength-1;i>=0;i--)
				sum+=chars[i]-48;
			sum%=10;
			if(sum!=0)
				sum=10-sum;
			string check=""+System.Convert.ToChar(sum+48);
			if(this.checkDigit)
			{
				digits+=check;
				if(this.checkDigitToText && !this.measureOnly)
					this.data+=check;
			}
			char[] digitChars=digits.ToCharArray();
			for(int i=0;i<digits.Length;i++)
			{
				int index=digitChars[i]-48;
				this.DrawPostalBars(Constants.PlanetTable[index,1]);
			}
			this.DrawPostalBars("1");
			// Takes three modules back off the recorded end, which sets the measured length and
			// the barcodeEndX fallback used to centre text.
			this.currentX=this.currentX-3*this.moduleWidth;
		}

		/// <summary>
		/// Same scheme as DrawPlanet, using the PostNet bar table.
		/// </summary>
		private void DrawPostNet()
		{
			int sum=0;
			string digits=this.data;
			this.DrawPostalBars("1");
			char[] chars=this.data.ToCharArray();
			this.dataLength=this.data.Length;
			for(int i=this.dataLength-1;i>=0;i--)
				sum+=chars[i]-48;
			sum%=10;
			if(sum!=0)
				sum=10-sum;
			string check=""+System.Convert.ToChar(sum+48);
			if(this.checkDigit)
			{
				digits=digits+check;
				if(this.checkDigitToText && !this.measureOnly)
					this.data=this.data+check;
			}
			char[] digitChars=digits.ToCharArray();
			for(int i=0;i<digits.Length;i++)
			{
				int index=digitChars[i]-48;
				this.DrawPostalBars(Constants.PostNetTable[index,1]);
			}
			this.DrawPostalBars("1");
			this.currentX=this.currentX-3*this.moduleWidth;
		}

		/// <summary>
		/// Set C GS1-128 with application identifier 00. The checksum starts at start(105) +
		/// FNC1(102) at weight 1, so the data codes start at weight 2. A pair holding a non-digit,
		/// or a trailing single character, is skipped without any mark.
		/// </summary>
		private void DrawSscc18()
		{
			int[] codes=new int[1000];
			int count=0;
			int sum=105+102;
			this.DrawPattern("bwbwbw","211232",0,-this.textAreaHeight);
			this.DrawPattern("bwbwbw",Constants.Code128Table[102],0,-this.textAreaHeight);
			codes[count++]=0;//应用标识符00
			this.displayText="(00)";
			this.displayText+=this.data;
			char[] chars=this.data.ToCharArray();
			this.dataLength=this.data.Length;
			for(int i=0;i<this.dataLength;i+=2)
			{
				char ch=chars[i];
				if(ch<'0' || ch>'9' || i>=this.dataLength-1 || chars[i+1]<'0' || chars[i+1]>'9')
					continue;
				codes[count++]=10*(ch-48)+(chars[i+1]-48);
			}
			int weight=2;
			for(int i=0;i<count;i++)
			{
				this.DrawPattern("bwbwbw",Constants.Code128Table[codes[i]],0,-this.textAreaHeight);
				sum+=codes[i]*weight;
				weight++;
			}
			if(this.checkDigit)
				this.DrawPattern("bwbwbw",Constants.Code128Table[sum%103],0,-this.textAreaHeight);
			this.DrawPattern("bwbwbwb","2331112",0,-this.textAreaHeight);
		}

		/// <summary>
		/// Like DrawSscc18 with identifier 01, which the measuring pass adds to data so it is
		/// encoded as the value 1. Since data keeps the prefix until the render ends, the default
		/// text shows it.
		/// </summary>
		private void DrawScc14()
		{
			int[] codes=new int[1000];
			int count=0;
			int sum=105+102;
			this.DrawPattern("bwbwbw","211232",0,-this.textAreaHeight);
			this.DrawPattern("bwbwbw",Constants.Code128Table[102],0,-this.textAreaHeight);
			if(this.measureOnly)
				this.data="01"+this.data;
			char[] chars=this.data.ToCharArray();
			this.dataLength=this.data.Length;
			for(int i=0;i<this.dataLength;i+=2)
			{
				char ch=chars[i];
				if(ch<'0' || ch>'9' || i>=this.dataLength-1 || chars[i+1]<'0' || chars[i+1]>'9')
					continue;
				codes[count++]=10*(ch-48)+(chars[i+1]-48);
			}
			int weight=2;
			for(int i=0;i<count;i++)
			{
				this.DrawPattern("bwbwbw",Constants.Code128Table[codes[i]],0,-this.textAreaHeight);
				sum+=codes[i]*weight;
				weight++;
			}
			if(this.checkDigit)
				this.DrawPattern("bwbwbw",Constants.Code128Table[sum%103],0,-this.textAreaHeight);
			this.DrawPattern("bwbwbwb","2331112",0,-this.textAreaHeight);
		}

		/// <summary>
		/// The measuring pass appends the check digit, giving 12 digits: six left-table digits, the
		/// centre guard, then six right-table digits.
		/// </summary>
		private void DrawUpcA()
		{
			if(this.measureOnly)
				this.data=this.data+this.CalculateCheckDigit(this.data);
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.leftTextStart=this.currentX;
			this.dataLength=this.data.Length;
			for(int i=0;i<this.dataLength;i++)
			{
				string digit=this.data.Substring(i,1);
				if(i>5)
				{
					int index=this.GetCharIndex(44,digit);
					this.DrawPattern("bwbw",Constants.UPCARightTable[index,1],0,-this.textAreaHeight);
				}
				else
				{
					int index=this.GetCharIndex(43,digit);
					this.DrawPattern("wbwb",Constants.UPCALeftTable[index,1],0,-this.textAreaHeight);
				}
				if(i==5)
				{
					this.leftTextEnd=this.currentX+this.moduleWidth;
					this.DrawPattern("wbwbw","nnnnn",0,this.textFont.Height/2-this.textAreaHeight);
					this.rightTextStart=this.currentX-this.moduleWidth;
				}
			}
			this.rightTextEnd=this.currentX;
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.barcodeEndX=this.currentX;
			if(this.supplementType==(int)enumSupplement.spSupplement2)
			{
				this.DrawSupplement2();
				return;
			}
			if(this.supplementType==(int)enumSupplement.spSupplement5)
				this.DrawSupplement5();
		}

		/// <summary>
		/// data holds 11 UPC-A digits; maker is digits 1 to 5 and product digits 6 to 10. Rules are
		/// tried in order. For example, maker "12000" with product "00345" gives "123450", and
		/// maker "12300" with product "00045" gives "123453".
		/// </summary>
		private string GetUpceDigits()
		{//按UPC-E的四条消零规则求六位数字，无规则可用时为null
			string maker=this.data.Substring(1,5);
			string product=this.data.Substring(6,5);
			if(maker[3]=='0' && maker[4]=='0' && maker[2]<='2' && product.StartsWith("00"))
				return maker.Substring(0,2)+product.Substring(2,3)+maker[2];
			if(maker.EndsWith("00") && product.StartsWith("000"))
				return maker.Substring(0,3)+product.Substring(3,2)+"3";
			if(maker[4]=='0' && product.StartsWith("0000"))
				return maker.Substring(0,4)+product[4]+"4";
			if(product.StartsWith("0000") && product[4]>='5')
				return maker+product[4];
			return null;
		}

		/// <summary>
		/// The system digit comes from UPCESystem in place of data[0], and the check digit is
		/// computed over the full UPC-A form with that system digit. The six digits are drawn with
		/// the parity string "E" plus the check digit's row of Suplement5Table; for system 1 every
		/// parity is inverted by the equality test.
		/// </summary>
		private void DrawUpcE()
		{
			char system=(char)(48+(int)this.upceSystem);
			string digits=this.GetUpceDigits();
			char check=this.CalculateCheckDigit(system+this.data.Substring(1));
			char[] parity=("E"+Constants.Suplement5Table[check-48]).ToCharArray();
			this.DrawPattern("bwb","nnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.leftTextStart=this.currentX;
			for(int i=0;i<6;i++)
			{
				string digit=digits.Substring(i,1);
				if((parity[i]=='E')==(system=='0'))
				{
					int index=this.GetCharIndex(45,digit);
					this.DrawPattern("wbwb",Constants.UPCEANEvenTable[index,1],0,-this.textAreaHeight);
				}
				else
				{
					int index=this.GetCharIndex(46,digit);
					this.DrawPattern("wbwb",Constants.UPCEANOddTable[index,1],0,-this.textAreaHeight);
				}
			}
			this.rightTextEnd=this.currentX;
			// UPC-E has no centre guard; its end guard is six narrow elements.
			this.DrawPattern("wbwbwb","nnnnnn",0,this.textFont.Height/2-this.textAreaHeight);
			this.barcodeEndX=this.currentX;
			// data is never extended here, so the visible text is built from the system digit, the
			// six digits and the check digit.
			if(!this.measureOnly)
				this.displayText=system+digits+check;
			if(this.supplementType==(int)enumSupplement.spSupplement2)
			{
				this.DrawSupplement2();
				return;
			}
			if(this.supplementType==(int)enumSupplement.spSupplement5)
				this.DrawSupplement5();
		}

		/// <summary>
		/// Eight characters: the four-digit local year, then the month and day, each padded to two
		/// digits.
		/// </summary>
		private string GetDateStamp()
		{
			DateTime now = System.DateTime.Now;
			string stamp=now.Year.ToString();
			now=System.DateTime.Now;
			if(now.Month<10)
				stamp=stamp+"0"+now.Month.ToString();
			else
				stamp=stamp+now.Month.ToString();
			now=System.DateTime.Now;
			if(now.Day<10)
				stamp=stamp+"0"+now.Day.ToString();
			else
				stamp=stamp+now.Day.ToString();
			return stamp;
		}

		/// <summary>
		/// Keeps a day counter in the registry and returns false when rendering should stop. The
		/// stored string holds a date stamp in its first 8 characters, then two letters each 'h'
		/// plus a digit for the count, then a flag. On a new day the count goes up by one. A count
		/// of 10 shows a message once, and a count of 15 shows another once and then always returns
		/// false. A missing value is created with count zero, and any exception gives true.
		/// </summary>
		private bool CheckLicenseData()
		{
			bool warned=false;
			char[] chars=null;
			try
			{
				string today=this.GetDateStamp();
				string stored=this.ReadLicenseData();
				if(stored!=null)
				{
					chars=stored.ToCharArray();
					if(chars[8]=='i' && chars[9]=='h' && chars[10]!='s')
					{
						System.Windows.Forms.MessageBox.Show(string.Intern(d4485e5ae14ac128.cc381ffa3ede662f("3dcbcef2db7b2e923ed52f730365ab48-206272332 195122541397148238 11286191822",1411402049)));
						warned=true;
					}
					if(chars[8]=='i' && chars[9]=='m')
					{
						if(chars[10]!='s')
						{
							System.Windows.Forms.MessageBox.Show(string.Intern(d4485e5ae14ac128.cc381ffa3ede662f("bfb10b0454ce803348e2044b03db2245-1643746382",1499180940)));
							stored=stored.Substring(0,10)+"s";
							this.WriteLicenseData(stored);
						}
						return false;
					}
				}
				if(stored==null)
				{
					this.CreateLicenseKey();
					today=today.Substring(0,8)+"hhs";
					this.WriteLicenseData(today);
					return true;
				}
				// The counter only advances when the stored date differs from today and no warning
				// was shown on this call.
				if(today.CompareTo(stored.Substring(0,8))!=0 && !warned)
				{
					int days=(chars[8]-104)*10+(chars[9]-104);
					days++;
					stored=today+(char)(days/10+104)+(char)(days%10+104)+"f";
					this.WriteLicenseData(stored);
				}
				// Setting the flag to 's' after the first warning stops it from being shown on
				// later renders.
				if(warned)
				{
					stored=stored.Substring(0,10)+"s";
					this.WriteLicenseData(stored);
				}
				return true;
			}
			catch(Exception)
			{
				return true;
			}
		}

		private void CreateLicenseKey()
		{
			licenseKey=Registry.ClassesRoot.CreateSubKey(licenseKeyPath);
			licenseKey.Close();
		}

		/// <summary>
		/// Returns null when the key or its "Data" value cannot be read, because the failure is
		/// caught; CheckLicenseData treats null as a first run.
		/// </summary>
		private string ReadLicenseData()
		{
			string e;
			try
			{
				licenseKey=Registry.ClassesRoot.OpenSubKey(licenseKeyPath);
				string p=(string)licenseKey.GetValue("Data");
				licenseKey.Close();
				e=p;
			}
			catch(Exception)
			{
				e=null;
			}
			return e;
		}

		/// <summary>
		/// Errors opening or writing the key are not caught here; they reach CheckLicenseData,
		/// which then returns true.
		/// </summary>
		private void WriteLicenseData(string e)
		{
			licenseKey=Registry.ClassesRoot.OpenSubKey(licenseKeyPath,true);
			licenseKey.SetValue("Data",(object)e);
			licenseKey.Close();
		}
		#endregion

		/// <summary>
		/// Draws the symbol with its top-left at p on any Graphics, using the same steps as
		/// DrawBarcode. The area is resized to the symbol plus a 5 px margin on each side instead
		/// of the control size, and the registry check runs whatever checkLicense says. The fitted
		/// drawWidth and drawHeight stay set afterwards, so a later SaveAsImage uses them.
		/// </summary>
		public void Render(System.Drawing.Graphics renderG,System.Drawing.Point p)
		{
			originX=(short)p.X;
			originY=(short)p.Y;
			this.graphics=renderG;
			try
			{
				try
				{
					this.graphics.PageUnit=GraphicsUnit.Pixel;
					if(this.orientation==0 || this.orientation==2)
					{
						this.barDpi=(int)this.graphics.DpiX;
						this.crossDpi=(int)this.graphics.DpiY;
					}
					else
					{
						this.barDpi=(int)this.graphics.DpiY;
						this.crossDpi=(int)this.graphics.DpiX;
					}
					try
					{
						try
						{
							if(!this.CheckLicenseData())
								return;
						}
						catch(Exception)
						{
						}
					}
					finally
					{
						System.GC.Collect();
					}
					if(this.barHeight!=0)
						this.barPixelHeight=(int)(float)(this.barHeight*this.crossDpi/2.54);
					if(this.narrowBarWidth!=0)
						this.moduleWidth=(int)(this.barDpi*this.narrowBarWidth/2.54);
					this.wideBarWidth=(int)((double)this.moduleWidth*this.wideToNarrowRatio);
					if(this.moduleWidth<=0)
						this.moduleWidth=1;
					if(this.wideBarWidth<=1)
						this.wideBarWidth=(int)((double)this.moduleWidth*this.wideToNarrowRatio);
					if(this.backBrush!=null)
						this.backBrush.Dispose();
					if(this.barBrush!=null)
						this.barBrush.Dispose();
					this.backBrush=new SolidBrush(this.backColor);
					this.barBrush=new SolidBrush(this.barColor);
					// An error message is centred using drawWidth and drawHeight from an earlier
					// paint, SetSize or Render, because this method only sets them after
					// validation.
					if(!this.ValidateData())
					{
						SizeF size=this.graphics.MeasureString(this.errorMessage,this.textFont);
						int left=(this.drawWidth-(int)size.Width)/2;
						int top=(this.drawHeight-(int)size.Height)/2;
						this.graphics.DrawString(this.errorMessage,this.textFont,this.barBrush,left,top);
						return;
					}
					this.fontHeight=(int)this.textFont.GetHeight()-4;
					if(this.showText)
						this.textAreaHeight=(int)this.textFont.GetHeight()-4;
					else
						this.textAreaHeight=0;
					this.measureOnly=true;
					this.offsetY=0;
					this.offsetX=0;
					this.RenderSymbol();
					if(this.orientation==0 || this.orientation==2)
					{
						// With the fixed 5 px offsets, barTop and barLeft both come out as 5, so
						// text lines up with bars drawn at the margin.
						this.drawHeight=this.barPixelHeight+this.textAreaHeight+10;
						this.drawWidth=this.currentX+10;
					}
					else
					{
						this.drawWidth=this.barPixelHeight+this.textAreaHeight+10;
						this.drawHeight=this.currentX+10;
					}
					this.offsetY=5;
					this.offsetX=5;
					this.barTop=(this.drawHeight-this.barPixelHeight-this.textAreaHeight)/2;
					this.barLeft=(this.drawWidth-this.currentX)/2;
					if(this.offsetX<0)
						this.offsetX=0;
					if(this.offsetY<0)
						this.offsetY=0;
					this.measureOnly=false;
					this.displayText="";
					this.RenderSymbol();
					this.data=this.originalData;
					switch(this.borderStyle)
					{
						case enumBorderStyle.bsDashBorder:
							this.DrawBorder(false);
							break;
						case enumBorderStyle.bsSolidBorder:
							this.DrawBorder(true);
							break;
					}
				}
				catch(Exception)
				{
				}
			}
			finally
			{
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Renders into a new 24-bit bitmap sized from drawWidth and drawHeight, which come from
		/// the last paint, SetSize or Render call, and saves it in the given format. Pixel sizes
		/// follow the bitmap's own DPI. Drawing errors are discarded like in OnPaint, while save
		/// errors propagate after the bitmap and its Graphics are disposed.
		/// </summary>
		public void SaveAsImage(string FileName,System.Drawing.Imaging.ImageFormat ImgFormat)
		{
			System.Drawing.Bitmap bitmap=new Bitmap(drawWidth,drawHeight,PixelFormat.Format24bppRgb);
			this.graphics=Graphics.FromImage(bitmap);
			this.originX=0;
			this.originY=0;
			try
			{
				try
				{
					DrawBarcode();
				}
				catch(Exception)
				{ }
			}
			finally
			{ System.GC.Collect();}
			try
			{ bitmap.Save(FileName,ImgFormat);}
			finally
			{
				graphics.Dispose();
				bitmap.Dispose();
			}
		}

		/// <summary>
		/// Sets the area used by the next SaveAsImage; the next OnPaint or Render replaces it.
		/// Values are cast to short first.
		/// </summary>
		public void SetSize(int Width,int Height)
		{
			drawWidth=(short)Width;
			drawHeight=(short)Height;
		}//设置条板大小

		/// <summary>
		/// Sets the control's design-time name and a default size of 328 by 200.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Barcode
			// 
			this.Name = "BarcodeNet";
			this.Size = new System.Drawing.Size(328,200);
		}
	}
}
