/*
 * Calls ExcelFunction's count functions directly on the test database that Host builds, and checks
 * the count that each filter gives. Every call goes through Host.CloseModal, so any message box
 * the call shows is closed instead of stalling the run. Failure is checked two ways: a query on an
 * empty file must count -1, and a bad path or an unknown table must raise OleDbException.
 */
using System;
using System.IO;
using System.Data.OleDb;
using brarotro;
using Xunit;

/// <summary>
/// The count functions that the worksheet calls, on the test database.
/// </summary>
public class CountTests
{
	readonly ExcelFunction counts = new ExcelFunction();

	int LF(string key, string drawing, string layerSystem)
	{
		return Host.CloseModal(() => counts.LFCount(Host.Db, key, drawing, layerSystem));
	}

	[Fact]
	public void LFCountCountsTheFixturesOfEachFilter()
	{
		// An empty drawing or layer system means no filter. The 3 fixtures of callout A drop to 2
		// with either filter set and to 1 with both set.
		Assert.Equal(3, LF("A", "", ""));
		Assert.Equal(2, LF("A", "E1", ""));
		Assert.Equal(2, LF("A", "", "Normal"));
		Assert.Equal(1, LF("A", "E1", "Normal"));
		// The apostrophe in C's must reach the query as part of the key; the test expects the
		// single fixture with that callout.
		Assert.Equal(1, LF("C's", "", ""));
	}

	/// <summary>
	/// Each row sets one filter and leaves the rest empty, and 2 is the count with no filter. In
	/// the last row the volts value holds single quotes, and the test expects it to match no panel.
	/// </summary>
	[Theory]
	[InlineData(2, "", "", "", "", "", "", "", "", "", "")]
	[InlineData(1, "208Y/120V 3P 4W", "", "", "", "", "", "", "", "", "")]
	[InlineData(1, "", "1e3", "", "", "", "", "", "", "", "")]
	[InlineData(1, "", "", "100", "", "", "", "", "", "", "")]
	[InlineData(1, "", "", "", "FLUSH", "", "", "", "", "", "")]
	[InlineData(2, "", "", "", "", "100%", "", "", "", "", "")]
	[InlineData(1, "", "", "", "", "", "30", "", "", "", "")]
	[InlineData(1, "", "", "", "", "", "", "DOUBLE", "", "", "")]
	[InlineData(1, "", "", "", "", "", "", "", "Yes", "", "")]
	[InlineData(1, "", "", "", "", "", "", "", "No", "", "")]
	[InlineData(1, "", "", "", "", "", "", "", "", "65000", "")]
	[InlineData(1, "", "", "", "", "", "", "", "", "", "Emergency")]
	[InlineData(0, "x' or 'a'='a", "", "", "", "", "", "", "", "", "")]
	public void OneLineDeviceCountCountsThePanelsOfEachFilter(int expected, string volts, string busAmps, string mainBreakerAmps,
		string mounting, string neutral, string poles, string lugs, string igBus, string aic, string layerSystem)
	{
		Assert.Equal(expected, Host.CloseModal(() => counts.OneLineDeviceCount(Host.Db, "Panel", volts, busAmps, mainBreakerAmps, mounting, neutral, poles, lugs, igBus, aic, layerSystem)));
	}

	[Fact]
	public void OneLineDeviceCountCountsEachOneLineDeviceType()
	{
		Assert.Equal(1, Host.CloseModal(() => counts.OneLineDeviceCount(Host.Db, "Transformer", "", "", "", "", "", "", "", "", "", "")));
	}

	[Fact]
	public void AFailingQueryCountsMinusOne()
	{
		// GetTempFileName creates an empty file. The stub's Open only checks that the file exists,
		// so it opens without error, but SQLite then finds no tables and the query fails.
		string empty = Path.GetTempFileName();
		Assert.Equal(-1, Host.CloseModal(() => counts.LFCount(empty, "A", "", "")));
		Assert.Equal(-1, Host.CloseModal(() => counts.OneLineDeviceCount(empty, "Panel", "", "", "", "", "", "", "", "", "", "")));
	}

	[Fact]
	public void DatabaseErrorsAreOleDbExceptions()
	{
		// The stub's Open throws OleDbException for a missing file, and its ExecuteReader wraps
		// the SqliteException for an unknown table in one.
		Assert.Throws<OleDbException>(() => Connect.databases.GetConnection("/nonexistent/brarotro.dm"));
		Assert.Throws<OleDbException>(() => new OleDbCommand("select nothing from tblNone", Connect.databases.GetConnection(Host.Db)).ExecuteReader());
	}
}
