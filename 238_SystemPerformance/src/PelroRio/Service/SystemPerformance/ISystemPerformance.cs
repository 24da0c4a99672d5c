/*
 * Per-session WCF service that reports operating system, processor, memory, process and TCP
 * figures, read from WMI queries, the Process API and performance counters. Each public query
 * method builds its own result object. On success it sets StatusCode 1; on a caught exception it
 * sets StatusCode 0 and copies the exception message. GetProcessDetails calls GetCPUUsage and
 * GetRAMUsage for every matching process. GetRAMUsage in turn calls GetWorkingSetPrivate, which
 * uses GetProcessInstanceName. Byte counts are formatted with ToFileSize. The only state shared
 * between calls and sessions is the static total-CPU counter.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace PelroRio.Service.SystemPerformance
{
    //
    // Summary:
    //     the default configuration value is System.ServiceModel.InstanceContextMode.PerSession.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class SystemPerformance : ISystemPerformance
    {
		/// <summary>
		/// Static, so one counter serves every session and instance. Each NextValue call therefore
		/// measures from the previous call made by any client.
		/// </summary>
		static PerformanceCounter cpuCounter;

		/// <summary>
		/// Runs for each new session. Only the first run finds the counter null and builds it;
		/// later instances reuse it.
		/// </summary>
		public SystemPerformance()
		{
			//PerformanceCounter initialization
			if (cpuCounter == null)
			{
				cpuCounter = new PerformanceCounter();
				cpuCounter.CategoryName = "Processor";
				cpuCounter.CounterName = "% Processor Time";
				cpuCounter.InstanceName = "_Total";
			}
		}
		public string[] GetAllRunningProcesses()
		{
			// Distinct collapses several instances of one program into a single name. The sort
			// then gives clients a stable alphabetical list.
			List<string> details = Process.GetProcesses()
								.Select(p => p.ProcessName)
								.Distinct()
								.ToList();
			details.Sort();
			return details.ToArray();
		}

		public OperatingSystemInfo GetOSInfo()
		{
			OperatingSystemInfo operatingSystemInfo = new OperatingSystemInfo();

			//operating system info
			try
			{
				ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");

				// If more than one row comes back, the last row's values remain.
				foreach (ManagementObject operatingSystem in operatingSystemSearcher.Get())
				{
					operatingSystemInfo.Manufacturer = operatingSystem["Manufacturer"].ToString();
					operatingSystemInfo.Name = operatingSystem["Name"].ToString();
					operatingSystemInfo.Version = operatingSystem["Version"].ToString();
				}
				// Set after the loop, so a query that returns no rows still reports 1 with empty
				// fields.
				operatingSystemInfo.StatusCode = 1;
			}
			catch (ManagementException me)
			{
				operatingSystemInfo.StatusCode = 0;
				operatingSystemInfo.StatusMessage = me.Message.ToString();
			}
			return operatingSystemInfo;

		}


		public ProcessorInfo GetProcessorInfo()
		{
			ProcessorInfo operatingSystemInfo = new ProcessorInfo();

			//processor info took these information from https://stackoverflow.com/questions/19765742/getting-processor-specification-in-c-sharp
			try
			{
				ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");

				// Each processor row overwrites the previous one. On machines with several
				// processor rows, only the last row's name and counts remain.
				foreach (ManagementObject operatingSystem in operatingSystemSearcher.Get())
				{
					operatingSystemInfo.Name = operatingSystem["Name"].ToString();
					//number of cores
					operatingSystemInfo.Cores = int.Parse(operatingSystem["NumberOfCores"].ToString());
					//number of logical processors
					operatingSystemInfo.LogicalProcessors = int.Parse(operatingSystem["NumberOfLogicalProcessors"].ToString());
				}
				// Only ManagementException is caught here. A parse failure in the loop above
				// reaches the caller instead.
				operatingSystemInfo.StatusCode = 1;
			}
			catch (ManagementException me)
			{
				operatingSystemInfo.StatusCode = 0;
				operatingSystemInfo.StatusMessage = me.Message.ToString();
			}
			return operatingSystemInfo;
		}

		public CombinedProcessInfo GetSystemProcessInfo()
		{
			CombinedProcessInfo cpuInfo = new CombinedProcessInfo();
			//cpu usage
			try
			{
				// Raw perf data gives the current process count directly, so no sampling is
				// needed.
				ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PerfRawData_PerfOS_System");

				foreach (ManagementObject operatingSystem in operatingSystemSearcher.Get())
				{
					cpuInfo.Processes = Int64.Parse(operatingSystem["Processes"].ToString());
				}

				//getting the total number of threads and handles
				ManagementObjectSearcher processesSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Process");
				// Threads and handles are summed over every Win32_Process row. threadCount and
				// handleCount only hold the current row's value.
				long threadSum = 0, threadCount, handleSum = 0, handleCount;
				foreach (ManagementObject processes in processesSearcher.Get())
				{
					threadCount = Int64.Parse(processes["ThreadCount"].ToString());
					threadSum += threadCount;

					handleCount = Int64.Parse(processes["HandleCount"].ToString());
					handleSum += handleCount;
				}
				cpuInfo.ThreadCount = threadSum;
				cpuInfo.HandleCount = handleSum;
				// A fresh counter's first NextValue returns 0, because it needs two samples. Later
				// calls give the average load since the previous call on this shared counter.
				cpuInfo.CPUUsageRaw = cpuCounter.NextValue();
				// Keeps two decimals for display, e.g. 12.3456 becomes "12.35%". The unrounded
				// value stays in CPUUsageRaw.
				cpuInfo.CPUUsage = string.Format("{0:0.00}", cpuInfo.CPUUsageRaw) + "%";
				cpuInfo.StatusCode = 1;
			}
			catch (ManagementException me)
			{
				cpuInfo.StatusCode = 0;
				cpuInfo.StatusMessage = me.Message.ToString();
			}

			return cpuInfo;
		}



		public RAMInfo GetSystemRAMInfo()
		{
			RAMInfo ramInfo = new RAMInfo();

			try
			{
				ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory");


				foreach (ManagementObject operatingSystem in operatingSystemSearcher.Get())
				{
					// The last memory module's speed wins. Concatenating a null property value
					// yields just " MHz".
					ramInfo.Speed = operatingSystem["Speed"] + " MHz";
				}

				ManagementObjectSearcher totalMemorySearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");

				double totalPhysicalMemory = 0;

				foreach (ManagementObject operatingSystem in totalMemorySearcher.Get())
				{
					// Kept in bytes because the memory-in-use figures below need the raw total.
					totalPhysicalMemory = Double.Parse(operatingSystem["TotalPhysicalMemory"].ToString());
					ramInfo.TotalPhysicalMemory = totalPhysicalMemory.ToFileSize();
				}

				ManagementObjectSearcher ramPerformanceSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PerfFormattedData_PerfOS_Memory");

				double availableBytes = 0;
				double memoryInUse = 0;


				foreach (ManagementObject operatingSystem in ramPerformanceSearcher.Get())
				{
					availableBytes = double.Parse(operatingSystem["AvailableBytes"].ToString());
					// Example: a total of 17179869184 bytes with 4294967296 available gives
					// 12884901888 in use. That is 75 percent, shown as "75.00%" and "12.0 GB".
					memoryInUse = totalPhysicalMemory - availableBytes;
					ramInfo.MemoryInUseRaw = (memoryInUse / totalPhysicalMemory) * 100;
					ramInfo.MemoryInUsePerc = string.Format("{0:0.00}", (memoryInUse / totalPhysicalMemory) * 100) + "%";
					ramInfo.MemoryInUse = memoryInUse.ToFileSize();
					ramInfo.AvailableBytes = availableBytes.ToFileSize();
					// The commit and pool values are byte counts. Each is parsed and formatted the
					// same way as the other sizes.
					ramInfo.CommitLimit = double.Parse(operatingSystem["CommitLimit"].ToString()).ToFileSize();
					ramInfo.CommitedBytes = double.Parse(operatingSystem["CommittedBytes"].ToString()).ToFileSize();
					ramInfo.PoolNonPagedBytes = double.Parse(operatingSystem["PoolNonpagedBytes"].ToString()).ToFileSize();
					ramInfo.PoolPagedBytes = double.Parse(operatingSystem["PoolPagedBytes"].ToString()).ToFileSize();
				}
				ramInfo.StatusCode = 1;
			}
			catch (ManagementException me)
			{
				ramInfo.StatusCode = 0;
				ramInfo.StatusMessage = me.Message.ToString();
			}
			return ramInfo;



		}

		//gets process name, cpu%, and ram usage
		public SelectedProcessInfo GetProcessDetails(string processName, int logicalCores)
		{
			SelectedProcessInfo result = new SelectedProcessInfo();
			try
			{
				//get the process by name
				Process[] processes = Process.GetProcessesByName(processName);

				List<IndividualProcessInfo> processDetails = new List<IndividualProcessInfo>();

				double totalCPUUsage = 0;
				double totalRAMUSage = 0;

				foreach (Process process in processes)
				{
					IndividualProcessInfo indi = new IndividualProcessInfo();
					indi.ProcessId = process.Id;

					// PercentProcessorTime is divided by logicalCores, so with 8 logical cores a
					// raw 200 becomes 25. Item2 carries the numeric share for the total.
					Tuple<ProcessCPUInfo, double> cpuInfo = GetCPUUsage(process.Id, logicalCores);

					indi.IndividualCPUInfo = cpuInfo.Item1;
					totalCPUUsage += cpuInfo.Item2;

					Tuple<ProcessRAMInfo, double> ramInfo = GetRAMUsage(process.Id);

					indi.IndividualRAMInfo = ramInfo.Item1;
					// Item2 is the private working set in bytes, so the total is the sum across
					// all instances.
					totalRAMUSage += ramInfo.Item2;

					processDetails.Add(indi);
				}

				result.ProcessDetails = processDetails.ToArray();
				result.TotalCPUUsage = string.Format("{0:0.0000}", totalCPUUsage) + "%";
				result.TotalRamUsage = totalRAMUSage.ToFileSize();
				result.TotalCPUUsageRaw = totalCPUUsage;
				result.TotalRamUsageRaw = totalRAMUSage;

				result.StatusCode = 1;
			}
			catch (Exception ex)
			{
				result.StatusCode = 0;
				result.StatusMessage = ex.Message.ToString();
			}

			return result;
		}

		public Tuple<ProcessCPUInfo, double> GetCPUUsage(int processId, int logicalCores)
		{
			//took some information about this on this link https://stackoverflow.com/questions/6245078/get-cpu-usage-for-each-process-and-total-cpu-by-nt-authority-system

			ProcessCPUInfo processCpuInfo = new ProcessCPUInfo();

			//get the process by id
			Process process = Process.GetProcessById(processId);

			double CPUUsage = 0;
			try
			{
				if (process == null)
				{
					processCpuInfo.StatusCode = 0;
					processCpuInfo.StatusMessage = "Process does not exist";
				}
				else
				{
					// Formatted perf data already holds PercentProcessorTime as a percentage.
					// Filtering by IDProcess returns at most the row for this id.
					ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM win32_perfformatteddata_perfproc_process WHERE (IDProcess = " + processId + ")");

					foreach (ManagementObject operatingSystem in operatingSystemSearcher.Get())
					{
						//process name
						processCpuInfo.MainWindowTitle = operatingSystem["Name"].ToString();
						//thread count
						processCpuInfo.ThreadCount = long.Parse(operatingSystem["ThreadCount"].ToString());
						//handle count
						processCpuInfo.HandleCount = long.Parse(operatingSystem["HandleCount"].ToString());
						//CPU Usage
						CPUUsage = double.Parse(operatingSystem["PercentProcessorTime"].ToString()) / logicalCores; //number of cores
						// Stored with default double formatting, unlike the rounded totals. If no
						// row matches, CPUUtilization stays null and CPUUsage stays 0.
						processCpuInfo.CPUUtilization = CPUUsage.ToString();
					}
					processCpuInfo.StatusCode = 1;
				}
			}
			catch (Exception ex)
			{
				processCpuInfo.StatusCode = 0;
				processCpuInfo.StatusMessage = ex.Message.ToString();
			}


			// The numeric usage is returned alongside the info so the caller can sum without
			// parsing strings. It is 0 when no row matched or the query failed.
			return new Tuple<ProcessCPUInfo, double>(processCpuInfo, CPUUsage);
		}


		public Tuple<ProcessRAMInfo, double> GetRAMUsage(int processId)
		{
			//get the process
			Process process = Process.GetProcessById(processId);

			ProcessRAMInfo processRAMInfo = new ProcessRAMInfo();

			try
			{
				if (process == null)
				{
					processRAMInfo.StatusCode = 0;
					processRAMInfo.StatusMessage = "Process does not exist";
					return new Tuple<ProcessRAMInfo, double>(processRAMInfo, 0);

				}

				//memory info
				processRAMInfo.MinWorkingSet = double.Parse(process.MinWorkingSet.ToString()).ToFileSize();
				processRAMInfo.MaxWorkingSet = double.Parse(process.MaxWorkingSet.ToString()).ToFileSize();
				processRAMInfo.NonPagedMemorySize = double.Parse(process.NonpagedSystemMemorySize64.ToString()).ToFileSize();
				processRAMInfo.PagedMemorySize = double.Parse(process.PagedMemorySize64.ToString()).ToFileSize();
				processRAMInfo.PagedSystemMemorySize = double.Parse(process.PagedSystemMemorySize64.ToString()).ToFileSize();
				processRAMInfo.PeakPagedMemorySize = double.Parse(process.PeakPagedMemorySize64.ToString()).ToFileSize();
				processRAMInfo.PeakVirtualMemorySize = double.Parse(process.PeakVirtualMemorySize64.ToString()).ToFileSize();
				processRAMInfo.PeakWorkingSize = double.Parse(process.PeakWorkingSet64.ToString()).ToFileSize();
				processRAMInfo.VirtualMemorySize = double.Parse(process.VirtualMemorySize64.ToString()).ToFileSize();
				processRAMInfo.WorkingSet = double.Parse(process.WorkingSet64.ToString()).ToFileSize();

				// Comes from a performance counter rather than the Process object. It is 0
				// whenever GetWorkingSetPrivate swallows a failure.
				double privateWorkingSet = GetWorkingSetPrivate(process.Id);
				processRAMInfo.PrivateWorkingSet = privateWorkingSet.ToFileSize();

				// The tuple holds a reference to processRAMInfo, so setting StatusCode on the next
				// line is still visible through the returned tuple.
				Tuple<ProcessRAMInfo, double> result = new Tuple<ProcessRAMInfo, double>(processRAMInfo, privateWorkingSet);
				processRAMInfo.StatusCode = 1;

				return result;
			}
			catch (Exception ex)
			{
				processRAMInfo.StatusCode = 0;
				processRAMInfo.StatusMessage = ex.Message.ToString();
				// On failure the numeric part is 0, so the caller's RAM total skips this process.
				return new Tuple<ProcessRAMInfo, double>(processRAMInfo, 0);
			}

		}

		/// <summary>
		/// Maps a process id to its "Process" counter instance name, which can differ from the
		/// process name when several instances share a name. It reads the "ID Process" counter of
		/// every instance until one matches.
		/// </summary>
		public string GetProcessInstanceName(int process_id)
		{
			try
			{
				// Get an array of performance counters. (taken from https://stackoverflow.com/questions/443377/find-and-kill-process-locking-a-file)
				PerformanceCounterCategory pcc = new PerformanceCounterCategory("Process");
				string[] instancename = pcc.GetInstanceNames();

				// Iterater through the performance counters.
				// Listing all the Instance names whoes process id is 'process_id'.
				foreach (string s in instancename)
				{
					// Opened read-only and disposed each turn. The inner catch skips instances
					// that disappear between listing and reading.
					using (PerformanceCounter pc_pid = new PerformanceCounter("Process", "ID Process", s, true))
					{
						try
						{
							if (pc_pid.RawValue == process_id)
							{
								return s;
							}
						}
						catch (Exception) { }
					}
				}
			}
			catch { }

			// Reached when no instance matches or the category cannot be read.
			return "";
		}

		/// <summary>
		/// Returns the process's "Working Set - Private" counter value in bytes. Any exception,
		/// from the lookup or the counter, leaves the result at 0.
		/// </summary>
		public Double GetWorkingSetPrivate(int processId)
		{
			//took this information from https://stackoverflow.com/questions/443377/find-and-kill-process-locking-a-file

			//This is almost the same as the Resource Monitor window in Windows 
			//Resource Monitor > Processes > Memory > Private(KB) 
			//It seems to be that Private(KB) is "Working Set - Private" minus 8KB 

			double privateWorkingSet = 0;

			try
			{
				Process process = Process.GetProcessById(processId);
				if (process != null)
				{
					// The counter instance is chosen by name, so GetProcessInstanceName must first
					// map the id to that name.
					using (PerformanceCounter ramCounter = new PerformanceCounter("Process", "Working Set - Private", GetProcessInstanceName(processId)))
					{
						{
							privateWorkingSet = ramCounter.NextValue();
						}
					}
				}

			}
			catch
			{

			}

			return privateWorkingSet;
		}

		//system tcp ip functions
		#region Active TCP Connections
		//Gets the active amount of both TCPIPv4 and TCPIPv6 connections
		public TCPIPInfo GetActiveTCPConnections()
		{
			TCPIPInfo result = new TCPIPInfo();

			try
			{
				// Both queries read ConnectionsEstablished. The IPv4 and IPv6 counts are kept
				// separately, not summed.
				ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PerfFormattedData_Tcpip_TCPv4");

				foreach (ManagementObject operatingSystem in operatingSystemSearcher.Get())
				{
					// Convert.ToInt32 maps a null property value to 0. If several rows come back,
					// the last one wins.
					result.OpenTCPv4Ports = Convert.ToInt32(operatingSystem["ConnectionsEstablished"]);
				}

				ManagementObjectSearcher operatingSystemSearcher2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PerfFormattedData_Tcpip_TCPv6");

				foreach (ManagementObject operatingSystem in operatingSystemSearcher2.Get())
				{
					result.OpenTCPv6Ports = Convert.ToInt32(operatingSystem["ConnectionsEstablished"]);
				}
				result.StatusCode = 1;
			}
			catch (ManagementException me)
			{
				result.StatusCode = 0;
				// Prefers the inner exception's message when one exists, since it often holds the
				// underlying WMI error.
				result.StatusMessage = (me.InnerException ?? me).Message.ToString();
			}

			return result;
		}
		#endregion
	}



	/// <summary>
	/// Result types sent to clients. Only members marked DataMember are serialized, and StatusCode
	/// 1 or 0 tells whether the query completed.
	/// </summary>
	[DataContract]
	public class OperatingSystemInfo
	{
		[DataMember]
		public string Manufacturer { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Version { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }

	}

	[DataContract]
	public class ProcessorInfo
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int Cores { get; set; }

		[DataMember]
		public int LogicalProcessors { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }
	}

	[DataContract]
	public class RAMInfo
	{
		[DataMember]
		public string TotalPhysicalMemory { get; set; }  //taken from https://stackoverflow.com/questions/2297356/total-amount-of-ram-on-a-windows-computer-in-c-sharp

		[DataMember]
		public string Speed { get; set; }

		[DataMember]
		public string AvailableBytes { get; set; }

		[DataMember]
		public string CommitLimit { get; set; }

		[DataMember]
		public string CommitedBytes { get; set; }

		[DataMember]
		public string PoolPagedBytes { get; set; }

		/// <summary>
		/// A percentage from 0 to 100, not a byte count. MemoryInUse holds the formatted size.
		/// </summary>
		[DataMember]
		public double MemoryInUseRaw { get; set; }

		[DataMember]
		public string MemoryInUse { get; set; }
		[DataMember]
		public string MemoryInUsePerc { get; set; }

		[DataMember]
		public string PoolNonPagedBytes { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }
	}

	[DataContract]
	public class CombinedProcessInfo
	{
		[DataMember]
		public long Processes { get; set; }

		[DataMember]
		public long ThreadCount { get; set; }

		[DataMember]
		public long HandleCount { get; set; }

		[DataMember]
		public double CPUUsageRaw { get; set; }

		[DataMember]
		public string CPUUsage { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }
	}

	[DataContract]
	public class SelectedProcessInfo
	{
		[DataMember]
		public IndividualProcessInfo[] ProcessDetails { get; set; } //array to be used when there are multiple instances of this process (equivalent to instance in task manager)

		[DataMember]
		public string TotalCPUUsage { get; set; }

		[DataMember]
		public string TotalRamUsage { get; set; }

		/// <summary>
		/// Raw counterpart of TotalCPUUsage: the summed per-core-normalized percentages, unrounded.
		/// </summary>
		[DataMember]
		public double TotalCPUUsageRaw { get; set; }

		/// <summary>
		/// Total private working set in bytes across all instances. TotalRamUsage is its formatted
		/// form.
		/// </summary>
		[DataMember]
		public double TotalRamUsageRaw { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }
	}

	[DataContract]
	public class IndividualProcessInfo
	{
		[DataMember]
		public int ProcessId { get; set; }

		[DataMember]
		public ProcessCPUInfo IndividualCPUInfo { get; set; }

		[DataMember]
		public ProcessRAMInfo IndividualRAMInfo { get; set; }
	}

	[DataContract]
	public class ProcessCPUInfo
	{
		[DataMember]
		public string MainWindowTitle { get; set; }

		[DataMember]
		public string CPUUtilization { get; set; }

		[DataMember]
		public long HandleCount { get; set; }

		[DataMember]
		public long ThreadCount { get; set; }

		[DataMember]
		public object LastTime { get; set; }

		[DataMember]
		public object LastTotalProcessorTime { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }

	}

	[DataContract]
	public class ProcessRAMInfo
	{
		[DataMember]
		public string MinWorkingSet { get; set; }

		[DataMember]
		public string MaxWorkingSet { get; set; }

		[DataMember]
		public string NonPagedMemorySize { get; set; }

		[DataMember]
		public string PagedMemorySize { get; set; }

		[DataMember]
		public string PagedSystemMemorySize { get; set; }

		[DataMember]
		public string PeakPagedMemorySize { get; set; }

		[DataMember]
		public string PeakVirtualMemorySize { get; set; }

		[DataMember]
		public string PeakWorkingSize { get; set; }

		[DataMember]
		public string VirtualMemorySize { get; set; }

		[DataMember]
		public string WorkingSet { get; set; }

		[DataMember]
		public string PrivateWorkingSet { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }

	}
	#region TCP IP Info
	[DataContract]
	public class TCPIPInfo
	{
		/// <summary>
		/// Holds the IPv4 ConnectionsEstablished count.
		/// </summary>
		[DataMember]
		public double OpenTCPv4Ports { get; set; }

		[DataMember]
		public double OpenTCPv6Ports { get; set; }

		[DataMember]
		public int StatusCode { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }
	}
	#endregion
}
