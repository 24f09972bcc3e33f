/*
 * Holds the app's package identifier and a web address that embeds the same identifier as a query
 * value.
 */
using UnityEngine;

public class AppConst
{
	public const string PACKAGE_NAME = "com.zenledor.cashjump";
	public const string EVALUATE_URL = "https://play.google.com/store/apps/details?id=com.zenledor.cashjump";
}
