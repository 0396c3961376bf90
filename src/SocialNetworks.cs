/*
 * Shares a title and URL through a static Android Java plugin call, joining them with a newline
 * into one text.
 */
using UnityEngine;

public class SocialNetworks  {

    public static AndroidJavaClass pluginClass;
    public static AndroidJavaObject jObject; 
public static void ShareURL(string title,string url)
{
    pluginClass = new AndroidJavaClass("com.myplugin.test.ShareClass");
    jObject = pluginClass.CallStatic<AndroidJavaObject>("instance"); //your class instance
    jObject.Call("ShareOnClick", title+"\n"+url);
    
}
}
