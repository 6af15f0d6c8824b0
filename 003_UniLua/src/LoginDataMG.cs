/*
 * Stores login values as a JSON object in user.txt under the persistent data GameData folder, each
 * value DES-encrypted with EnDecryption.EncryptKey. Every static call reads the whole file and
 * changes or reads one key; writes then rewrite the whole file. All of them depend on Start having
 * set path first.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;



public class LoginDataMG : MonoBehaviour {

	// -- 平台数据保存路径
	static string path = string.Empty;
	static string fileName = "user.txt";
	
	void Start ()
	{
		if (!Directory.Exists(Application.persistentDataPath+"/GameData"))
			Directory.CreateDirectory(Application.persistentDataPath+"/GameData");

		// path is static, so every instance and every static call shares it.
		path = Application.persistentDataPath + "/GameData";
	}	
	
	public static string getValue(string key)
	{	
		string LoginStr = LoadFile(path,fileName);

		// A missing file reads as empty, so getValue returns an empty string; an absent key does
		// the same.
		if(LoginStr == string.Empty)
			return LoginStr;

		object value = string.Empty;

		Dictionary<string, object> dicInfo = MiniJSON.Json.Deserialize(LoginStr) as Dictionary<string, object>;

		if(!dicInfo.ContainsKey(key))
			return (string)value;

		dicInfo.TryGetValue(key,out value);

		string vVal = (string)value;

		vVal = EnDecryption.DecryptDESString((string) value,EnDecryption.EncryptKey);

		return vVal;
	}
	
	public static void setValue(string key , string value)
	{
		string LoginStr = LoadFile(path,fileName);

		Dictionary<string , object> infoList = new Dictionary<string, object>();

		if(LoginStr != string.Empty)
		{
			infoList = MiniJSON.Json.Deserialize(LoginStr) as Dictionary<string, object>;
		}

		//  -- 替换或者添加
		infoList[key] = EnDecryption.EncryptDESString(value,EnDecryption.EncryptKey);
		
		string json = MiniJSON.Json.Serialize(infoList);

		createORwriteFile(path,fileName,json);
	}

	public static void addValue(string key , string value)
	{
		string LoginStr = LoadFile(path,fileName);

		Dictionary<string , object> infoList = new Dictionary<string, object>();

		if(LoginStr != string.Empty)
		{
			infoList = MiniJSON.Json.Deserialize(LoginStr) as Dictionary<string, object>;
		}

		// Unlike setValue, an existing key keeps its old value, though the file is still
		// rewritten.
		if(!infoList.ContainsKey(key))
		{
			infoList.Add(key,EnDecryption.EncryptDESString(value,EnDecryption.EncryptKey));
		}
		
		string json = MiniJSON.Json.Serialize(infoList);

		createORwriteFile(path,fileName,json);
	}


	/// -- 创建和写入文件 -- 
	static void createORwriteFile(string path,string name,string info)
	{
		FileInfo file = new FileInfo(path+"/"+name);
		FileStream fs;
		// Truncate on an existing file empties it first, so a shorter JSON leaves no old bytes
		// behind.
		if(!file.Exists)
		{
			 fs= new FileStream(path+"/"+name,FileMode.Create,FileAccess.ReadWrite);
		}
		else
		{
			  fs = new FileStream(path+"/"+name,FileMode.Truncate,FileAccess.ReadWrite);
		}

		StreamWriter sw = new StreamWriter(fs);
		sw.Write(info);
		sw.Close();
		sw.Dispose();
	}


	//-- 读取文件
	static string LoadFile(string path,string name)
	{
		FileInfo file = new FileInfo(path+"/"+name);

		// Returns empty for a missing file, which callers treat as no saved data.
		if(!file.Exists)
		{
			return string.Empty;
		}

		StreamReader sr= null;

		sr = File.OpenText(path+"/"+name);

		string info = string.Empty;

		info = sr.ReadToEnd();

		sr.Close();
		sr.Dispose();

		return info;
	}



}
