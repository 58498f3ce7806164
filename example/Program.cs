/*
 * Command-line host for the Barcode control: the first two arguments set symbology and data, and a
 * third makes it save a 600×300 PNG there and exit instead of opening a window.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AltaFen;

namespace Example
{//示例：Example.exe 条码类型 数据 [PNG文件]
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Barcode barcode=new Barcode();
			barcode.Dock=DockStyle.Fill;
			if(args.Length>0)
				barcode.SymbologyType=(enumSymbology)Enum.Parse(typeof(enumSymbology),args[0]);
			if(args.Length>1)
				barcode.Data=args[1];
			if(args.Length>2)
			{
				barcode.SetSize(600,300);
				barcode.SaveAsImage(args[2],ImageFormat.Png);
				return;
			}
			Form form=new Form();
			form.Text="Barcode";
			form.Size=new System.Drawing.Size(600,300);
			form.Controls.Add(barcode);
			Application.Run(form);
		}
	}
}
