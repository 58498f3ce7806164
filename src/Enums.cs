/*
 * Option enums for the Barcode control; some are used by number, so member values matter.
 */
namespace AltaFen
{//条码组件集的枚举类型
	/// <summary>
	/// The border test indexes an array by these values, so their order 0 to 2 matters.
	/// </summary>
	public enum enumBorderStyle
	{//边框样式
		bsNoBorder,
		bsDashBorder,
		bsSolidBorder
	}

	public enum enumCodaBarChar
	{//Codabar起始和终止字符，值加65即为字符
		cbc_A,
		cbc_B,
		cbc_C,
		cbc_D
	}

	public enum enumOrientation
	{//旋转角度
		or0=0,
		or90=1,
		or180=2,
		or270=3
	}

	public enum enumSupplement
	{//附加码的类型
		spNone=0,
		spSupplement2=1,
		spSupplement5=2
	}

	public enum enumUPCESystem
	{//UPCE的编码系统
		ustSystem0,
		ustSystem1
	}

	/// <summary>
	/// The example program parses its first argument against these member names.
	/// </summary>
	public enum enumSymbology
	{//条码类型，与RenderSymbol的分支同号
		syCodaBar=0,
		syCode11=1,
		syCode128=2,
		syCode128A=3,
		syCode128B=4,
		syCode128C=5,
		syCode39=6,
		syCode39Ext=7,
		syCode93=8,
		syEAN128=9,
		syEAN13=10,
		syEAN8=11,
		syInterleaved25=12,
		syISBN=13,
		syJAN13=14,
		syJAN8=15,
		syMatrix25=16,
		syMSI=17,
		syPlanet=18,
		syPostNet=19,
		sySSCC18=20,
		sySCC14=21,
		syUPCA=22,
		syUPCE=23
	}
}
