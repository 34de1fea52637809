/*
 * Fills the more, privacy and facebook link strings from the account chosen in currentAccount.
 * Pause_Menu_New.facebook opens the facebook string. The strings are set once in Start, so
 * changing the account later needs another call to account_links.
 */
using UnityEngine;

public class Links_Fun : MonoBehaviour
{

    /// <summary>
    /// Hidden in the Inspector because account_links overwrites them.
    /// </summary>
    [HideInInspector]
    public string more, privacy, facebook;
    /// <summary>
    /// Each value selects one set of three links in account_links.
    /// </summary>
    public enum SelectAccount { Tab_2_Fun, PelroZo_Games, RenreVik, Usa_Gamers_hub, TelvoLio, DravoDex, SyraVio };
    public SelectAccount currentAccount;
    void Start()
    {
        account_links();
    }

    /// <summary>
    /// The checks are independent, but the enum holds one value, so at most one branch runs.
    /// </summary>
    public void account_links()
    {
        if (currentAccount == SelectAccount.Tab_2_Fun)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_1&hl=en";
            privacy = "http://studio-one.example/privacy-policy.html";
            facebook = "https://web.facebook.com/studio-one-page/?ref=bookmarks";
        }
        if (currentAccount == SelectAccount.PelroZo_Games)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_2";
            privacy = "http://studio-two.example/privacy-policy.html";
            facebook = "https://www.facebook.com/studio-two-page/";
        }
        if (currentAccount == SelectAccount.RenreVik)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_3";
            privacy = "http://studio-three.example/privacy-policy.html";
            facebook = "https://www.facebook.com/studio-three-page/";
        }
        if (currentAccount == SelectAccount.Usa_Gamers_hub)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_4";
            privacy = "http://studio-four.example/privacy-policy.html";
            facebook = "https://www.facebook.com/studio-four-page/";
        }
        if (currentAccount == SelectAccount.TelvoLio)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_5";
            privacy = "http://studio-five.example/privacy-policy.html";
            facebook = "https://www.facebook.com/studio-five-page/";
        }
        // These two accounts set nothing, so the three strings keep whatever values they already
        // had.
        if (currentAccount == SelectAccount.DravoDex)
        {

        }
        if (currentAccount == SelectAccount.SyraVio)
        {

        }
    }
}
