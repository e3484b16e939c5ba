/*
 * Analytics category and action names kept in one place: GA_CATEGORY_TYPE fields name categories
 * and GA_ACTION_TYPE fields name actions. They are static fields rather than const, so an
 * assignment anywhere changes the value for every later reader across the program.
 */
using UnityEngine;

public class Constants {
    public static string GA_CATEGORY_TYPE_GAMEPLAY = "Game_Play";
    public static string GA_CATEGORY_TYPE_ENGAGEMENT = "Engagement";
	public static string GA_CATEGORY_TYPE_MONETIZATION = "Monetization";
    public static string GA_CATEGORY_TYPE_CROSSPROMO = "Cross Promo";
    public static string GA_CATEGORY_TYPE_NETWORKING = "Networking";
	public static string GA_CATEGORY_TYPE_INAPP = "IAP";
	public static string GA_ACTION_TYPE_INAPP_Opened = "IAP_Store_Opened";
	public static string GA_ACTION_TYPE_INAPP_Clicked = "IAP_Store_Clicked";
	public static string GA_ACTION_TYPE_INAPP_STORE = "IAP_Store";
	public static string GA_ACTION_TYPE_INAPP_PURCHASE = "IAP_Purchase";
	public static string GA_ACTION_TYPE_SHARE = "Share";
	public static string GA_ACTION_TYPE_AD_REQUESTED = "Ad_Requested";
	public static string GA_ACTION_TYPE_AD_SERVED = "Ad_Served";
	public static string GA_ACTION_TYPE_AD_SHOWCALL = "Ad Show Call";
	public static string GA_ACTION_TYPE_AD_FAILED = "Ad Failed";
	public static string GA_ACTION_TYPE_AD_CLICKED = "Ad Clicked";
	public static string GA_ACTION_TYPE_BUTTON = "Button";
	public static string GA_ACTION_TYPE_SELECTION = "CharacterName";

}
