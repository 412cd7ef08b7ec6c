/*
 * Writes debug text to named trace files through the System.Diagnostics Trace listeners and dumps
 * DataSet and DataTable contents. TraceFileOn attaches a UTF-8 file listener and TraceFileOff
 * closes it, while a stack of names lets the parameterless TraceFileOff close the latest file
 * opened by path. WriteLine and Write send text to every listener unless logging is suspended.
 * When timings are on, each WriteLine gets a prefix with the wall time and process CPU time since
 * the previous prefixed line. The dump methods turn timings off while they run and restore the
 * setting afterwards.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Text;

namespace CustomFunctions {

public class LogDebug
{
    private static TimeSpan diff;
    private static DateTime lastDT = DateTime.Now;
    private static double lastCPU;
    private static Stopwatch sw = new Stopwatch();
    private static bool _timings = false;
    /// <summary>
    /// Returns "" while timings are off. Otherwise it times the gap since the last call, then
    /// resets the stopwatch. A 5 ms gap gives "[   .005] "; 1.5 s gives "[  1.500] "; the very
    /// first call shows the blank form. The second bracket is the CPU seconds since the last call,
    /// which on the first call is all CPU used so far, because lastCPU starts at 0.
    /// </summary>
    static string debugPrefix() {
        if (!_timings) { return ""; }
        string prefix = "";
        if (!sw.IsRunning) { sw.Start(); }

        diff = sw.Elapsed;
        if(diff.TotalMilliseconds == 0) {
            prefix += "[       ] ";
        } else if (diff.TotalMilliseconds <= 20) {
            prefix += String.Format("[   .{0}] ", diff.TotalMilliseconds.ToString("000"));
        } else {
            prefix += String.Format("[{0,7}] ", diff.TotalSeconds.ToString("0.000"));
        }
        sw.Reset();
        sw.Start();
        double currentCPU = Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds;
        double diffCPU = currentCPU - lastCPU;
        prefix += String.Format("[{0}] ", diffCPU.ToString("0.000"));
        lastCPU = currentCPU;
        return prefix;
    }

	public static bool DebugFileOn = false;
	public static void TraceFileOn(string fullPath, string name) {
		TraceFileOn(fullPath, name, false);
	}
	/// <summary>
	/// If a listener with this name already exists, nothing happens and fullPath is ignored.
	/// AutoFlush writes each line to the file at once.
	/// </summary>
	public static void TraceFileOn(string fullPath, string name, bool append) {
		if (Trace.Listeners[name] == null) {
			StreamWriter writer = new StreamWriter(fullPath, append, Encoding.UTF8);
			TextWriterTraceListener textListener = new TextWriterTraceListener(writer, name);
			Trace.Listeners.Add(textListener);
			Trace.AutoFlush = true;
		}
	}

	// Names of the traces opened through TraceFileOn(path, append), most recent last.
	private static System.Collections.Generic.List<string> openTraces = new System.Collections.Generic.List<string>();
	/// <summary>
	/// The listener is named after the file name without its extension, so "C:\logs\run.txt"
	/// becomes "run". Removing the name before adding it moves a reopened name to the end, so no
	/// name appears twice.
	/// </summary>
	public static void TraceFileOn(string fullPath, bool append) {
		string name = Path.GetFileNameWithoutExtension(fullPath);
		TraceFileOn(fullPath, name, append);
		openTraces.Remove(name);
		openTraces.Add(name);
	}

	/// <summary>Closes the most recently opened trace, leaving any earlier one running.</summary>
	public static void TraceFileOff() {
		if (openTraces.Count == 0) { return; }
		string name = openTraces[openTraces.Count - 1];
		openTraces.RemoveAt(openTraces.Count - 1);
		TraceFileOff(name);
	}

	/// <summary>
	/// This overload does not remove the name from openTraces. A later parameterless TraceFileOff
	/// may pop that name and find no listener to close.
	/// </summary>
	public static void TraceFileOff(string name) {
		if (Trace.Listeners[name] != null) {
			Trace.Listeners[name].Close();
			Trace.Listeners.Remove(name);
		}
	}

	public static void WriteLine(string txt)
	{
		// The count must exceed one, so a single listener (the DefaultTraceListener in a default
		// setup) writes nothing. The same test guards each write method.
		if (Trace.Listeners.Count > 1 && !SuspendLogging)
		{
			if (_timings) {
				// The thread id is passed as the category, so a file listener writes a line such
				// as "7: [   .005] [0.000] text".
				Trace.WriteLine(String.Format("{0}{1}", LogDebug.debugPrefix(), txt), Thread.CurrentThread.ManagedThreadId.ToString());
			} else {
				Trace.WriteLine(txt);
			}
		}
	}
	public static void WriteLine(string txt, params object[] args)
	{
		if (Trace.Listeners.Count > 1 && !SuspendLogging)
		{
            if (_timings) {
                Trace.WriteLine(String.Format("{0}{1}", LogDebug.debugPrefix(), String.Format(txt, args)), Thread.CurrentThread.ManagedThreadId.ToString());
            } else {
                Trace.WriteLine(String.Format("{0}{1}", LogDebug.debugPrefix(), string.Format(txt, args)));
            }
		}
	}

	/// <summary>
	/// Writes without a prefix or newline, so the dump methods can build one row from several
	/// calls.
	/// </summary>
	public static void Write(string txt, params object[] args)
	{
		if (Trace.Listeners.Count > 1 && !SuspendLogging)
		{
			Trace.Write(string.Format(txt, args));
		}
	}

	public static bool ShowTimings { get { return _timings; } set { _timings = value; } }
	public static bool ShowElapsed { get { return ShowTimings; } set { ShowTimings = value; } }

	/// <summary>While set, WriteLine and Write write nothing.</summary>
	public static bool SuspendLogging = false;

	public static void ShowMemoryUsage() {
		// GetTotalMemory(false) reads the managed heap size without forcing a garbage collection
		// first.
		WriteLine("Memory: managed {0:N0} bytes, working set {1:N0} bytes", GC.GetTotalMemory(false), Environment.WorkingSet);
	}
	
	public static void DumpDataSet(DataSet ds, string title, bool showData )
	{
        // Timings are turned off so dump lines carry no prefix. The saved value is restored on
        // both the success and exception paths.
        bool saveSetting = ShowTimings;
		try
		{
            ShowTimings = false;
			WriteLine("=================================================================");
			WriteLine("DATASET {0} ({4}) haschanges={1} tables={2} relations={3}",
				title, ds.HasChanges(), ds.Tables.Count, ds.Relations.Count, ds.GetType());
			foreach (DataTable t in ds.Tables)
			{
				DumpDataTable(t, title, showData);
			}
            ShowTimings = saveSetting;
		}
		catch (System.Exception e)
		{
			WriteLine(e.Message);
            ShowTimings = saveSetting;
		}
	}


	public static void DumpDataTable(DataTable t, string title, bool showData)
	{
        bool saveSetting = ShowTimings;
        try
		{
            ShowTimings = false;
            WriteLine("=================================================================");
            // "changes" is true when GetChanges() returns any added, modified or deleted rows.
            WriteLine("TABLE {0} {4} changes={1} rows={2} columns={3}",
                t.TableName, (t.GetChanges() == null ? "false" : "true"), t.Rows.Count, t.Columns.Count, title);
            int rowNo = 0;
			foreach (DataRow r in t.Rows)
			{
				DataRowVersion v = DataRowVersion.Current;
				
				if(showData)
				{
					
					// A deleted row has no Current version, so its values are read from Original.
					if(r.RowState == DataRowState.Deleted)
					{
						v = DataRowVersion.Original;
						Write(". row#{0} {1} original :",rowNo++,r.RowState);
					} else {
						v = DataRowVersion.Current;
						Write(". row#{0} {1} current :",rowNo++,r.RowState);
					}

					foreach (DataColumn c in t.Columns )
					{
						Write("[{0}] {1} ",c.ColumnName,r[c.ColumnName,v]);
					}
					Write("\n");
				
					// A Proposed version exists while the row is being edited. Its line also
					// increments rowNo, so row 0 with an edit prints as row#0 and row#1, and the
					// next row becomes row#2.
					if(r.HasVersion(DataRowVersion.Proposed))
					{
						Write(". row#{0} {1} proposed:",rowNo++,r.RowState);
						foreach (DataColumn c in t.Columns )
						{
							Write("[{0}] {1} ",c.ColumnName,r[c.ColumnName, DataRowVersion.Proposed]);
						}
						Write("\n");
						WriteLine("----------------------------------");
					}
				} else {
					WriteLine(". row#{0} {1}", rowNo++, r.RowState);
				}
				
				// Print out the contents of the Original and Current DataRowVersions if the two row versions differ
				if (r.RowState != DataRowState.Deleted )
				{
					if (r.RowState == DataRowState.Modified )
					{
						// only if modified 
						if (r.HasVersion(DataRowVersion.Original))
						{
							foreach (DataColumn c in t.Columns )
							{
								// Values are compared as strings, so only columns whose text
								// changed are printed, as "[col] old->new".
								if (r[c.ColumnName,DataRowVersion.Original].ToString() != r[c.ColumnName,DataRowVersion.Current].ToString() )
								{
									WriteLine(". . [{0}] {1}->{2}", c.ColumnName, r[c.ColumnName,DataRowVersion.Original], r[c.ColumnName,DataRowVersion.Current]);
								}
							}
						}
					}
				}
			}
			WriteLine("=================================================================");
            ShowTimings = saveSetting;

        }
		catch (System.Exception e)
		{
			WriteLine(e.Message);
            ShowTimings = saveSetting;
        }
    }

}

}
