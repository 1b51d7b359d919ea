/*
 * Describes one save-file read or write, and the constructor chosen sets which operation it is.
 * Execute hands the object to ProgressManager and then clears IsWorking. ExecuteSaveGame takes a
 * single object parameter so it can run as a thread-pool style callback while another thread polls
 * IsWorking.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
							

public static class IOErrorCode
{
	public static readonly int SUCCESS = 0;
	public static readonly int ERROR_READ = 1;
	public static readonly int ERROR_WRITE = 2;
	public static readonly int DONT_EXISTS = 3;
}

public enum SaveGameOperation
{
	Write,
	Read
}


public class SaveGameData
{
	public string saveGamePath;
	public byte[] data;
	public int status;
	public SaveGameOperation operation;
	protected bool isWorking;
	/// <summary>
	/// Both accessors lock on this instance, so reads and the write made after Execute go through
	/// the same lock.
	/// </summary>
	public bool IsWorking 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		get { return this.isWorking; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		private set { this.isWorking = value; }
	}

	public SaveGameData(string saveGamePath, byte[] data)
	{
		this.saveGamePath = saveGamePath;
		this.data = data;
		this.status = IOErrorCode.SUCCESS;
		this.isWorking = true;
		this.operation = SaveGameOperation.Write;
	}

	public SaveGameData(string saveGamePath)
	{
		this.saveGamePath = saveGamePath;
		this.data = null;
		this.status = IOErrorCode.SUCCESS;
		this.isWorking = true;
		this.operation = SaveGameOperation.Read;
	}

	public void Execute()
	{
		// Reset first so that a reused object does not keep an earlier error code.
		this.status = IOErrorCode.SUCCESS;
		switch(operation)
		{
		case SaveGameOperation.Write:
			ProgressManager.TryWriteBuffer(this);
			break;
			
		case SaveGameOperation.Read:
			ProgressManager.TryReadBuffer(this);
			break;
		}
		this.IsWorking = false;
	}

	public static void ExecuteSaveGame(object state)
	{
		((SaveGameData) state).Execute();
	}
}
