/*
 * Lookup tables the renderers encode from. Most pair a character with its widths, while
 * Code128Table, Code39ExtTable and both parity tables are plain arrays. readonly fixes only the
 * references, so array elements stay writable, and five fields below share one array.
 */
namespace AltaFen
{//条码组件集
	internal class Constants
	{//编码表：[i,0]为字符，[i,1]为条和空的宽度（n窄w宽，或1至4个模组；邮政码0为半高条1为全高条）
		/// <summary>
		/// Twenty rows of seven widths, with A to D closing the table as start/stop characters; '*'
		/// has no row, which the wrong-data test relies on.
		/// </summary>
		public static readonly string[,] CodaBarTable={
			{"0","nnnnnww"},{"1","nnnnwwn"},{"2","nnnwnnw"},{"3","wwnnnnn"},{"4","nnwnnwn"},
			{"5","wnnnnwn"},{"6","nwnnnnw"},{"7","nwnnwnn"},{"8","nwwnnnn"},{"9","wnnwnnn"},
			{"-","nnnwwnn"},{"$","nnwwnnn"},{":","wnnnwnw"},{"/","wnwnnnw"},{".","wnwnwnn"},
			{"+","nnwnwnw"},{"A","nnwwnwn"},{"B","nwnwnnw"},{"C","nnnwnww"},{"D","nnnwwwn"}};

		/// <summary>
		/// Digits and '-' only; the Code 11 width test expects each row followed by a narrow gap,
		/// so 1 is wnnnw then n.
		/// </summary>
		public static readonly string[,] Code11Table={
			{"0","nnnnw"},{"1","wnnnw"},{"2","nwnnw"},{"3","wwnnn"},{"4","nnwnw"},
			{"5","wnwnn"},{"6","nwwnn"},{"7","nnnww"},{"8","wnnwn"},{"9","wnnnn"},{"-","nnwnn"}};

		/// <summary>
		/// 103 patterns for symbol values 0 to 102, six module widths each; 212222 spans
		/// 2+1+2+2+2+2 = 11 modules.
		/// </summary>
		public static readonly string[] Code128Table={
			"212222","222122","222221","121223","121322","131222","122213","122312","132212","221213",
			"221312","231212","112232","122132","122231","113222","123122","123221","223211","221132",
			"221231","213212","223112","312131","311222","321122","321221","312212","322112","322211",
			"212123","212321","232121","111323","131123","131321","112313","132113","132311","211313",
			"231113","231311","112133","112331","132131","113123","113321","133121","313121","211331",
			"231131","213113","213311","213131","311123","311321","331121","312113","312311","332111",
			"314111","221411","431111","111224","111422","121124","121421","141122","141221","112214",
			"112412","122114","122411","142112","142211","241211","221114","413111","241112","134111",
			"111242","121142","121241","114212","124112","124211","411212","421112","421211","212141",
			"214121","412121","111143","111341","131141","114113","114311","411113","411311","113141",
			"114131","311141","411131"};

		/// <summary>
		/// 44 rows, each with three of its nine elements wide; there are no lowercase rows, so data
		/// such as "code" has no pattern.
		/// </summary>
		public static readonly string[,] Code39Table={
			{"0","nnnwwnwnn"},{"1","wnnwnnnnw"},{"2","nnwwnnnnw"},{"3","wnwwnnnnn"},{"4","nnnwwnnnw"},
			{"5","wnnwwnnnn"},{"6","nnwwwnnnn"},{"7","nnnwnnwnw"},{"8","wnnwnnwnn"},{"9","nnwwnnwnn"},
			{"A","wnnnnwnnw"},{"B","nnwnnwnnw"},{"C","wnwnnwnnn"},{"D","nnnnwwnnw"},{"E","wnnnwwnnn"},
			{"F","nnwnwwnnn"},{"G","nnnnnwwnw"},{"H","wnnnnwwnn"},{"I","nnwnnwwnn"},{"J","nnnnwwwnn"},
			{"K","wnnnnnnww"},{"L","nnwnnnnww"},{"M","wnwnnnnwn"},{"N","nnnnwnnww"},{"O","wnnnwnnwn"},
			{"P","nnwnwnnwn"},{"Q","nnnnnnwww"},{"R","wnnnnnwwn"},{"S","nnwnnnwwn"},{"T","nnnnwnwwn"},
			{"U","wwnnnnnnw"},{"V","nwwnnnnnw"},{"W","wwwnnnnnn"},{"X","nwnnwnnnw"},{"Y","wwnnwnnnn"},
			{"Z","nwwnwnnnn"},{"-","nwnnnnwnw"},{".","wwnnnnwnn"},{" ","nwwnnnwnn"},{"$","nwnwnwnnn"},
			{"/","nwnwnnnwn"},{"+","nwnnnwnwn"},{"%","nnnwnwnwn"},{"*","nwnnwnwnn"}};

		/// <summary>
		/// Indexed by character code 0 to 127: entry 65 is A and entry 97 ('a') is +A, so a
		/// character becomes one or two Code 39 characters.
		/// </summary>
		public static readonly string[] Code39ExtTable={
			"%U","$A","$B","$C","$D","$E","$F","$G","$H","$I","$J","$K","$L","$M","$N","$O",
			"$P","$Q","$R","$S","$T","$U","$V","$W","$X","$Y","$Z","%A","%B","%C","%D","%E",
			" ","/A","/B","/C","/D","/E","/F","/G","/H","/I","/J","/K","/L","-",".","/O",
			"0","1","2","3","4","5","6","7","8","9","/Z","%F","%G","%H","%I","%J",
			"%V","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O",
			"P","Q","R","S","T","U","V","W","X","Y","Z","%K","%L","%M","%N","%O",
			"%W","+A","+B","+C","+D","+E","+F","+G","+H","+I","+J","+K","+L","+M","+N","+O",
			"+P","+Q","+R","+S","+T","+U","+V","+W","+X","+Y","+Z","%P","%Q","%R","%S","%T"};

		/// <summary>
		/// 47 rows of six module widths; the parenthesized names keep the four shift characters
		/// apart from the plain $, %, / and + rows.
		/// </summary>
		public static readonly string[,] Code93Table={
			{"0","131112"},{"1","111213"},{"2","111312"},{"3","111411"},{"4","121113"},
			{"5","121212"},{"6","121311"},{"7","111114"},{"8","131211"},{"9","141111"},
			{"A","211113"},{"B","211212"},{"C","211311"},{"D","221112"},{"E","221211"},
			{"F","231111"},{"G","112113"},{"H","112212"},{"I","112311"},{"J","122112"},
			{"K","132111"},{"L","111123"},{"M","111222"},{"N","111321"},{"O","121122"},
			{"P","131121"},{"Q","212112"},{"R","212211"},{"S","211122"},{"T","211221"},
			{"U","221121"},{"V","222111"},{"W","112122"},{"X","112221"},{"Y","122121"},
			{"Z","123111"},{"-","121131"},{".","311112"},{" ","311211"},{"$","321111"},
			{"/","112131"},{"+","113121"},{"%","211131"},{"($)","121221"},{"(%)","312111"},
			{"(/)","311121"},{"(+)","122211"}};

		/// <summary>
		/// Each row sums to seven modules, e.g. 3211 for 0.
		/// </summary>
		public static readonly string[,] EANLeftATable={
			{"0","3211"},{"1","2221"},{"2","2122"},{"3","1411"},{"4","1132"},
			{"5","1231"},{"6","1114"},{"7","1312"},{"8","1213"},{"9","3112"}};

		/// <summary>
		/// The same array object as EANLeftATable, not a copy, as are the next three fields.
		/// </summary>
		public static readonly string[,] EANRightTable=EANLeftATable;

		public static readonly string[,] UPCALeftTable=EANLeftATable;

		public static readonly string[,] UPCARightTable=EANLeftATable;

		public static readonly string[,] UPCEANOddTable=EANLeftATable;

		/// <summary>
		/// Each row is the matching EANLeftATable row reversed: 3211 for 0 becomes 1123.
		/// </summary>
		public static readonly string[,] UPCEANEvenTable={
			{"0","1123"},{"1","1222"},{"2","2212"},{"3","1141"},{"4","2311"},
			{"5","1321"},{"6","4111"},{"7","2131"},{"8","3121"},{"9","2113"}};

		/// <summary>
		/// Under EAN-13 the leading digit picks the row: 5901234123457 starts with 5, so its left
		/// six digits use OEEOOE.
		/// </summary>
		public static readonly string[] EAN13ParityTable={
			"OOOOOO","OOEOEE","OOEEOE","OOEEEO","OEOOEE","OEEOOE","OEEEOO","OEOEOE","OEOEEO","OEEOEO"};

		/// <summary>
		/// Under the EAN-5 add-on standard the row is the digits weighted 3,9,3,9,3 mod 10: 52495
		/// gives 141, so row 1, EOEOO.
		/// </summary>
		public static readonly string[] Suplement5Table={
			"EEOOO","EOEOO","EOOEO","EOOOE","OEEOO","OOEEO","OOOEE","OEOEO","OEOOE","OOEOE"};

		/// <summary>
		/// Every row has exactly two wide elements out of five.
		/// </summary>
		public static readonly string[,] Table25={
			{"0","nnwwn"},{"1","wnnnw"},{"2","nwnnw"},{"3","wwnnn"},{"4","nnwnw"},
			{"5","wnwnn"},{"6","nwwnn"},{"7","nnnww"},{"8","wnnwn"},{"9","nwnwn"}};

		/// <summary>
		/// Each digit's four bits, high bit first, as pairs: nw for 0 and wn for 1, so 1 (0001) is
		/// nwnwnwwn.
		/// </summary>
		public static readonly string[,] MSITable={
			{"0","nwnwnwnw"},{"1","nwnwnwwn"},{"2","nwnwwnnw"},{"3","nwnwwnwn"},{"4","nwwnnwnw"},
			{"5","nwwnnwwn"},{"6","nwwnwnnw"},{"7","nwwnwnwn"},{"8","wnnwnwnw"},{"9","wnnwnwwn"}};

		public static readonly string[,] PostNetTable={
			{"0","11000"},{"1","00011"},{"2","00101"},{"3","00110"},{"4","01001"},
			{"5","01010"},{"6","01100"},{"7","10001"},{"8","10010"},{"9","10100"}};

		/// <summary>
		/// Each row is the PostNet row with every bar flipped, leaving three full-height bars of
		/// five.
		/// </summary>
		public static readonly string[,] PlanetTable={
			{"0","00111"},{"1","11100"},{"2","11010"},{"3","11001"},{"4","10110"},
			{"5","10101"},{"6","10011"},{"7","01110"},{"8","01101"},{"9","01011"}};
	}
}
