/*
 * Lazily creates one AppInstance on the first sharedInstance call, then returns that same object.
 */
using UnityEngine;

public class AppInstance  
{

	private static  AppInstance instance_=null;
	public AppInstance (){}
    public static AppInstance sharedInstance()
	{
		if(instance_ == null)
		{
			instance_ = new AppInstance();
		}
		return instance_;
	}

}
