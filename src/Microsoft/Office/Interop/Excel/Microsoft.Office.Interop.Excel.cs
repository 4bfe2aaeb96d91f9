/*
 * Declares a small part of Excel's automation model as COM interfaces that the runtime matches by
 * Guid. A workbook hands out its sheet and name collections. A worksheet hands out ranges, cells,
 * shapes and chart objects. A chart is then shaped by setting its source range, its type and its
 * series. Each member's DispId is the dispatch identifier Excel uses to find that member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// The Guid is the interface ID of Excel's workbook object. With TypeIdentifier the runtime
	/// treats this declaration as the same type as any other declaration carrying that Guid.
	/// </summary>
	[ComImport]
	[Guid("000208DA-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface _Workbook
	{

		[DispId(485)]
		Sheets Sheets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(485)]
			get;
		}

		[DispId(494)]
		Sheets Worksheets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(494)]
			get;
		}

		[DispId(442)]
		Names Names
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(442)]
			get;
		}
	}

	[ComImport]
	[Guid("000208D8-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface _Worksheet
	{

		/// <summary>
		/// IndexerName exposes this indexer to COM as Range instead of Item. Both arguments are
		/// marshalled as VARIANTs, so Cell1 may be an address string or a Range, and Cell2 may be
		/// left out.
		/// </summary>
		[IndexerName("Range")]
		[DispId(197)]
		Range this[[In][MarshalAs(UnmanagedType.Struct)] object Cell1, [In][MarshalAs(UnmanagedType.Struct)][Optional] object Cell2]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(197)]
			get;
		}

		[DispId(110)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(110)]
			get;
			// The setter takes a managed string and passes it to Excel as a BSTR.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(110)]
			set;
		}

		[DispId(442)]
		Names Names
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(442)]
			get;
		}

		[DispId(1377)]
		Shapes Shapes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1377)]
			get;
		}

		[DispId(238)]
		Range Cells
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(238)]
			get;
		}

		/// <summary>
		/// The result comes back as a plain IDispatch object, so callers must cast it.
		/// LCIDConversion(1) makes the runtime insert the locale ID as the second unmanaged
		/// argument, after Index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[LCIDConversion(1)]
		[DispId(1060)]
		object ChartObjects([In][MarshalAs(UnmanagedType.Struct)][Optional] object Index);
	}

	[ComImport]
	[Guid("000208D6-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface _Chart
	{

		[DispId(84)]
		Legend Legend
		{
			// LCIDConversion(0) puts the locale ID as the first unmanaged argument of this getter.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(84)]
			[LCIDConversion(0)]
			get;
		}

		[DispId(1400)]
		XlChartType ChartType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1400)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1400)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(68)]
		[LCIDConversion(1)]
		object SeriesCollection([In][MarshalAs(UnmanagedType.Struct)][Optional] object Index);

		/// <summary>
		/// PlotBy is a VARIANT, so it can be omitted and Excel then chooses the orientation itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1413)]
		void SetSourceData([In][MarshalAs(UnmanagedType.Interface)] Range Source, [In][MarshalAs(UnmanagedType.Struct)][Optional] object PlotBy);

		/// <summary>
		/// LCIDConversion(11) passes the locale ID after all eleven optional VARIANT arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(196)]
		[LCIDConversion(11)]
		void ChartWizard([In][MarshalAs(UnmanagedType.Struct)][Optional] object Source, [In][MarshalAs(UnmanagedType.Struct)][Optional] object Gallery, [In][MarshalAs(UnmanagedType.Struct)][Optional] object Format, [In][MarshalAs(UnmanagedType.Struct)][Optional] object PlotBy, [In][MarshalAs(UnmanagedType.Struct)][Optional] object CategoryLabels, [In][MarshalAs(UnmanagedType.Struct)][Optional] object SeriesLabels, [In][MarshalAs(UnmanagedType.Struct)][Optional] object HasLegend, [In][MarshalAs(UnmanagedType.Struct)][Optional] object Title, [In][MarshalAs(UnmanagedType.Struct)][Optional] object CategoryTitle, [In][MarshalAs(UnmanagedType.Struct)][Optional] object ValueTitle, [In][MarshalAs(UnmanagedType.Struct)][Optional] object ExtraTitle);
	}
}
