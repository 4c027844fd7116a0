/*
 * Holds one shared root path, which starts as the application's base directory, and builds paths
 * to files under its news subfolder by joining strings.
 */
using System;
using System.IO;

namespace myStockLib.Data
{
public class NewsDataFile
{
	private const string Folder = "news\\";

	private string mRootPath;
	public string RootPath
	{
		get { return mRootPath; }
		set { mRootPath = value; }
	}

	private NewsDataFile()
	{
		RootPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
	}

	private static NewsDataFile instance = new NewsDataFile();
	public static NewsDataFile Instance
	{
		get { return instance; }
	}

	public virtual void Init()
	{
		if (string.IsNullOrEmpty(RootPath))
		{
			return;
		}

		if (!Directory.Exists(RootPath))
		{
		}
	}

	public virtual void Release()
	{
	}

	/// <summary>
	/// No separator is added after RootPath, so RootPath must end with one: RootPath "base\" and
	/// fileName "a.txt" give "base\news\a.txt".
	/// </summary>
	public string GetFileName(string fileName)
	{
		return RootPath + @"news\" + fileName;
	}
}
}
