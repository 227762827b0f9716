/*
 * Subscribes to IAPManager's initialization and purchase events, starts initialization, and draws
 * one entry per purchasable item with a button that requests a purchase. Purchase results come
 * back only through the two handlers, which log either success or the error message. OnDestroy
 * removes the handlers with fresh delegate instances; this works because C# delegate equality
 * compares target and method.
 */
using System;
using UnityEngine;

using TalriTro.IAP;

/**
 * Simple sample behaviour for IAP plugin.
 */
public class IAPSampleBehaviour : MonoBehaviour 
{
    /*
     * On start method.
     */
    void Start()
    {
        // Set event handlers.
        IAPManager.IAPInitialized += new EventHandler<IAPInitializedEventArgs>( OnIAPInitialized );
        IAPManager.ItemPurchased += new EventHandler<PurchaseResultEventArgs>( OnItemPurchased );

        // Handlers are attached before Initialize so that the initialization result reaches
        // OnIAPInitialized however soon it is raised.
        IAPManager.Initialize();
    }

    /*
     * On destroy method.
     */
    void OnDestroy()
    {
        // Remove event handlers, so a later visit of the sample does not add a second pair.
        IAPManager.IAPInitialized -= new EventHandler<IAPInitializedEventArgs>( OnIAPInitialized );
        IAPManager.ItemPurchased -= new EventHandler<PurchaseResultEventArgs>( OnItemPurchased );
    }

    /*
     * On update method.
     */
    void Update()
    {
    }

    /*
     * On GUI method.
     */
    void OnGUI()
    {
        GUI.skin.label.fontSize = 23;
        GUI.skin.button.fontSize = 28;
        GUI.skin.button.padding = new RectOffset( 0, 0, 12, 12 );

        float areaWidth = Screen.width - 32;
        float areaHeight = Screen.height - 32;
        GUILayout.BeginArea( new Rect( 16, 16, areaWidth, areaHeight ) );

        // A null list and an empty list both take the else branch, so the fallback message shows
        // until items are available.
        if( IAPManager.PurchasableItems != null && IAPManager.PurchasableItems.Count > 0 ){

            foreach( PurchasableItem item in IAPManager.PurchasableItems ) {
                
                // GUI.enabled is reset for each item because an already purchased durable sets it
                // to false, which would otherwise grey out the buttons of every item after it.
                GUI.enabled = true;
                GUILayout.Label( "ProductID: " + item.ProductID );
                GUILayout.Label( "Price: " + item.FormattedPrice );
                switch (item.PurchasableType) {
                    case PurchasableType.Consumable:
                        if (GUILayout.Button("Purchase consumable")) {
                            IAPManager.PurchaseItem( item );
                        }
                        break;
                    case PurchasableType.Durable:
                        if (item.IsActive) {
                            GUI.enabled = false;
                            // This button only shows state, and its return value is ignored.
                            GUILayout.Button("Already purchased");
                        } else if (GUILayout.Button("Purchase durable")) {
                            IAPManager.PurchaseItem( item );
                        }
                        break;
                    // Items of unknown type get a label and no purchase button.
                    case PurchasableType.Unknown:
                        GUILayout.Label("Product is of unknown type");
                        break;
                }
                GUILayout.Space( 20 );
            }

        } else {

            // Re-enabled here as well so the message is never drawn greyed out.
            GUI.enabled = true;
            GUILayout.Label( "Sorry, but this application doesn't have any available purchasable items." );
        }

        GUILayout.EndArea();
    }


    /*
     * On IAP initialized method.
     */ 
    private void OnIAPInitialized( object sender, IAPInitializedEventArgs eventArgs )
    {
        if( eventArgs.Successful ){

            Debug.Log( "Successfully initialized IAP system." );
        } else {

            Debug.Log( "Failure initializing IAP system: " + eventArgs.ErrorMessage );
        }
    }

    /*
     * On item purchased method.
     */
    private void OnItemPurchased( object sender, PurchaseResultEventArgs eventArgs )
    {
        // Both branches read eventArgs.Item, so the product ID is logged for failures as well as
        // successes.
        if( eventArgs.Successful ){

            Debug.Log( "Successfully purchased item with ID \"" + eventArgs.Item.ProductID + "\"" );
        } else {

            Debug.Log( "Error while trying to purchase item with ID \"" + eventArgs.Item.ProductID + "\": " + eventArgs.ErrorMessage );
        }
    }

}
