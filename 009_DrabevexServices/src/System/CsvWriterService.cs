using Drabevex.Contracts.Services;
using System.Text;

namespace Drabevex.Services.System;

public class CsvWriterService : ICsvWriterService
{
	/// <summary>
	/// Rows must all have one length and match the header if given; violations throw before
	/// anything is written. Output is UTF-8, one line per row.
	/// </summary>
	public async Task Write(string[]? header, List<IEnumerable<string>> data, string filePath, Contracts.System.DelegateDeclarations.WriteToFileDelegate funcWriteToFile, char separator = ',')
	{
		var csvContent = new StringBuilder();
		if (header is not null)
		{
			EscapedRow(csvContent, header, separator);
		}

		if (!AllRowsHaveSameLength(data))
		{
			throw new InvalidDataException("Not all Rows have same length!");
		}

		foreach (var row in data)
		{
			if (header is not null && header.Length != row.Count())
			{
				throw new InvalidDataException($"Row [{row.Count()}] length does not match Header [{header.Length}] length!");
			}

			EscapedRow(csvContent, row, separator);
		}

		await funcWriteToFile(filePath, csvContent.ToString(), Encoding.UTF8);
	}

	private static void EscapedRow(StringBuilder csvBuilder, IEnumerable<string> row, char separator)
	{
		var fields = new List<string>();
		foreach (var cell in row)
		{
			fields.Add(cell?.IndexOf(separator) >= 0 ? QuoteCell(cell) : EscapeCell(cell));
		}

		csvBuilder.AppendLine(string.Join(separator, fields));
	}

	private static string QuoteCell(string cell)
	{
		return "\"" + cell.Replace("\"", "\"\"") + "\"";
	}

	private static bool AllRowsHaveSameLength(List<IEnumerable<string>> data)
	{
		// An empty list counts as uniform, so a header-only file is written.
		if (data.Count == 0)
		{
			return true;
		}

		// Count() enumerates each row; lazy sequences are enumerated again when the row is
		// written.
		var groupedRows = data.GroupBy(row => row.Count());
		return groupedRows.Count() == 1;
	}

	/// <summary>
	/// Quotes a cell only if it has a comma, quote, apostrophe, tab or line break, doubling inner
	/// quotes: He said "hi", becomes "He said ""hi"",". A custom separator other than these is
	/// quoted by the row writer.
	/// </summary>
	internal static string EscapeCell(string cell)
	{
		char[] splittingChars = [',', '"', '\'', '\n', '\r', '\t'];
		if (string.IsNullOrEmpty(cell) || cell.IndexOfAny(splittingChars) == -1)
		{
			return cell;
		}

		return QuoteCell(cell);
	}
}
