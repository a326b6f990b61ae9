/*
 * Handles the back key (Escape) with a stack of registered handlers. Other code pushes a handler
 * with Add, which returns a self-removing wrapper, or with AddWithHash, which returns a key for
 * Remove. Each handler gets the next number from a counter; hashList keeps push order while
 * functionHash maps numbers to handlers. A back press runs the newest handler. With none
 * registered, outside tutorial and reset, it hides the open menu or asks whether to quit.
 */
using UnityEngine;
using System.Collections.Generic;
using CalviNor;

public class BackController : MonoBehaviour {

    /// <summary>
    /// Set in Awake. The static Add, AddWithHash and Remove all go through it, so they need Awake
    /// to have run.
    /// </summary>
    static BackController instance;
    int countNumber;
    Dictionary<int, MethodVoid> functionHash = new Dictionary<int, MethodVoid>();
    List<int> hashList = new List<int>();
    PopupParams confirmExitPopupParam;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// The key is ignored while a permission check runs. During the tutorial, handlers are skipped
    /// and nothing happens. During a reset, handlers still run, but with none registered nothing
    /// happens.
    /// </summary>
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(AndroidPermissionsGetter.isCheckingPermission)
            {
                return;
            }
            if(hashList.Count > 0 && !GameSave.IsTutorial)
            {
                Pop();
            }
            else
            {
                if(GameSave.IsTutorial || GameSave.IsResetGame)
                {
                    return;
                }

                if (MenuController.Instance.CurrentMenu == MenuContent.Hiden)
                {
                    // The quit confirmation is built once, on the first back press with no menu
                    // open, and reused after that.
                    if(confirmExitPopupParam == null)
                    {
                        confirmExitPopupParam = new PopupParams(PopupManager.GetPopupPrefab(PopupManager.PopupPrefab.ConfirmPopup));
                        confirmExitPopupParam.title = "txt_quit_game";
                        confirmExitPopupParam.description = "txt_quit_game_content";
                        confirmExitPopupParam.simpleConfirmAction = delegate ()
                        {
                            DalriTra.MusicPlayerNew.Instance.stopAudio();
                            Application.Quit();
                        };
                    }
                    PopupManager.Instance.showPopup(confirmExitPopupParam);
                }
                else
                {
                    MenuController.Instance.HideMenu();
                }
            }
        }
    }

    /// <summary>
    /// Pop runs the top handler but doesn't remove it unless it throws. A handler from
    /// AddWithHash stays on the stack until Remove is called. The wrapper returned by Add removes
    /// itself only when that wrapper is called.
    /// </summary>
    void Pop()
    {
        int hash = hashList[hashList.Count -1];
        try
        {
            functionHash[hash]();
        }
        catch(System.Exception e)
        {
            // A handler that throws is logged and taken off the stack, so the next back press
            // reaches the handler below it.
            Debug.Log("Problem in execution of function: " + e);
            RemoveCallback(hash);
        }
    }

    /// <summary>
    /// Numbers not in the stack are ignored, so removing the same entry twice has no further
    /// effect.
    /// </summary>
    public void RemoveCallback(int hashNumber)
    {
        if(hashList.Contains(hashNumber))
        {
            Debug.Log("Remove: " + hashNumber);
            hashList.Remove(hashNumber);
            functionHash.Remove(hashNumber);
        }
    }

    MethodVoid AddCallback(MethodVoid function)
    {
        int hashNumber = GenerateHashNumber();
        Debug.Log("Add: " + hashNumber);
        hashList.Add(hashNumber);
        functionHash.Add(hashNumber, function);

        // function runs before the removal, so if it throws, the entry stays registered.
        return delegate() 
        {
            function();
            RemoveCallback(hashNumber);
        };
    }

    int AddCallbackWithHash(MethodVoid function)
    {
        int hashNumber = GenerateHashNumber();
        Debug.Log("Add: " + hashNumber);
        hashList.Add(hashNumber);
        functionHash.Add(hashNumber, function);

        return hashNumber;
    }

    /// <summary>
    /// Starts at 0 and only increases, so numbers are unique for this instance and the newest
    /// handler always has the largest number.
    /// </summary>
    int GenerateHashNumber()
    {
        return countNumber++;
    }

    public static MethodVoid Add(MethodVoid function)
    {
        return instance.AddCallback(function);
    }

    public static int AddWithHash(MethodVoid function)
    {
        return instance.AddCallbackWithHash(function);
    }

    public static void Remove(int hashNumber)
    {
        instance.RemoveCallback(hashNumber);
    }
}
