// Stand-in for the ad and billing services: an ad only prints, and billing always answers unpaid.
using UnityEngine;

public class ads : MonoBehaviour
{
    void start_ad()
    {
        Debug.Log("ad shown");
    }

    void buy_remove_ads()
    {
        Debug.Log("remove ads: billing answered unpaid, nothing bought, ads stay");
    }
}
