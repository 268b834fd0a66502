using UnityEngine;

public class ShopTextLabel : MonoBehaviour
{
    public int id;

    private UILabel label;

    // Use this for initialization
    void Start()
    {
        label = GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {
        if (InternetChecker.internetOn)
        {
            // Runs every frame, so id must always be a valid index into the controller's product
            // list.
            label.text = Purchaser.m_Controller.products.all[id].metadata.localizedPriceString;
        }
        else
        {
            label.text = "";
        }
    }
}
