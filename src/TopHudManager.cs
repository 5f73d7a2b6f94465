using UnityEngine;

/// <summary>
/// The top bar: shows the player's dollars, kept in the Singleton.
/// </summary>
public class TopHudManager : MonoBehaviour
{

  public void SetDollarValue (int Amount_, bool isDebit_, bool isCredit_)
  {
    Singleton singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
    if (isDebit_) {
      singletonObj.Dollars -= Amount_;
    }
    if (isCredit_) {
      singletonObj.Dollars += Amount_;
    }
    guiText.text = "$ " + singletonObj.Dollars;
  }
}
