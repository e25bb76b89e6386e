/*
 * Sets up in-app billing when the scene starts. It fills an options object with a store key, maps
 * five game product ids to store product ids, sets inventory and verification options, and then
 * passes the options to init.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    void Start()
    {
        OnePF.Options options = new OnePF.Options();
        options.storeKeys.Add(OnePF.OpenIAB_Android.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        // Each game-side id, such as "5_lives", is tied to the store-side id "iap1" for the Google
        // store constant. These mappings are registered before init is called at the end.
        OnePF.OpenIAB.mapSku("5_lives", OnePF.OpenIAB_Android.STORE_GOOGLE, "iap1");
        OnePF.OpenIAB.mapSku("12_lives", OnePF.OpenIAB_Android.STORE_GOOGLE, "iap2");
        OnePF.OpenIAB.mapSku("50_lives", OnePF.OpenIAB_Android.STORE_GOOGLE, "iap3");
        OnePF.OpenIAB.mapSku("150_lives", OnePF.OpenIAB_Android.STORE_GOOGLE, "iap4");
        OnePF.OpenIAB.mapSku("500_lives", OnePF.OpenIAB_Android.STORE_GOOGLE, "iap5");

        options.checkInventory = false;
        options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_EVERYTHING;

        // This chooses the store that installed the app first, and otherwise the best fit.
        options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
        OnePF.OpenIAB.init(options);
    }
}
