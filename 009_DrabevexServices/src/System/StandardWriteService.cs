/*
 * Holds the output writer and log writer supplied at construction and exposes them unchanged.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Services.System;

public class StandardWriteService : IStandardWriteService
{
	public StandardWriteService(TextWriter outWriter, TextWriter logWriter)
	{
		Out = outWriter;
		Log = logWriter;
	}

	public TextWriter Out { get; }
	public TextWriter Log { get; }
}
