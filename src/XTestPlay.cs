/*
 * Starts a single-player training session directly from a scene. It additively loads the Start
 * scene, waits for XUpdateManager to finish, then runs LoadStage behind a black loading fade.
 * LoadStage puts the net client in single mode and prepares temporary entity and action data. It
 * then spawns the entities, places the controlled entity at this object's pose, opens the control
 * UI and fades the loading screen out. When XMain.Instance already exists, the object is destroyed
 * in Awake and Start never runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class XTestPlay : MonoBehaviour
{
    void Awake()
    {
        if (XMain.Instance != null)
        {
            DestroyImmediate(gameObject);
        }
    }

    IEnumerator Start()
    {
        SceneManager.LoadScene("Start", LoadSceneMode.Additive);

        while (XUpdateManager.Instance == null || !XUpdateManager.Instance.IsComplete)
        {
            yield return null;
        }

        XUIManager.FadeInLoading(this, "LoadStage", null, eLoadingType.Black);
    }

    IEnumerator LoadStage()
    {
        BSM_NetClient.Instance.SingleMode = true;

        if(XUIManager.Instance.uiLogo != null)
        {
            Destroy(XUIManager.Instance.uiLogo.gameObject);
        }

        XInputManager.Instance.inputMode = eInput_Mode.Normal;
        XUIManager.BackGroundEnable = false;

        XEntityManager.Instance.CreateTemporarySingleData();

        XActionManager.Instance.LoadActionData();

        // LoadActionData can complete later, so this polls each frame until ActionData is set.
        while(XActionManager.ActionData == null)
        {
            yield return null;
        }

        BSM_NetClient.Instance.SetGamemode(TypeDefine.DEFINE_GAME_MODE.SINGLE_TRAINING, TypeDefine.TEAM.BLUE);
        BSM_NetClient.Instance.hostID = 1;

        XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;
        // Yielding waits for StartCreateEntities to finish; the loop below still polls until a
        // controlled entity exists and loadEntityComplete is set.
        yield return XEntityManager.Instance.StartCreateEntities();

        while (XEntityController.Entity == null || !XEntityManager.Instance.loadEntityComplete)
        {
            yield return null;
        }

        // The entity takes this object's position and Euler rotation, so the object's transform
        // marks the spawn point.
        XEntityController.Entity.FixTransform(this.transform.position, this.transform.rotation.eulerAngles);

        XJoystick moveStick = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.MoveStick, null) as XJoystick;
        moveStick.SetVisible(true);

        XUIMoveStick uiStick = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.RotateStick, null) as XUIMoveStick;
        uiStick.SetVisible(true);

        XUIIngameController uiController = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController, null) as XUIIngameController;
        uiController.SetVisible(true);

        XUIManager.Instance.uiChat.SetChatVisible(false);

        XUIManager.FadeOutLoading();
    }
}
