using UnityEngine;

public class ConfirmationMenu : MonoBehaviour
{
    public void YesButton()//we give the question when the press the button of exit final
    {
        // Application.Quit has no effect inside the Unity Editor.
        Application.Quit();//and we have yes to exit the game
    }
}
