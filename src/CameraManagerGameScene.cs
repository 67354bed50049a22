/*
 * Moves the camera rig, which is this object, and passes zoom, blur and aim requests to the
 * CameraController under the main camera. Each frame it reads the game state, and in the PLAY
 * state it eases the rig toward the head minion set through SetHeadminion. The camera and rig
 * positions captured in Awake are restored by CameraChangeToMain. The delayed zoom and the blur
 * sequence run as coroutines, so each call returns at once.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class CameraManagerGameScene : _ConstData
{
    public int t_nGameState;
    public GameObject obj_MainCamera;             //메인 카메라 오브젝트
    public GameObject obj_UI_Camera;               //UI 전용(FUI) 카메라 오브젝트
    public GameObject obj_Camera_Default_Pos;       //캐릭터가 가챠통 돌릴때 스테이지웨이트 쪽에서 파는 쪽으로 씬에 상관없이 카메라 위치 아이템가챠 캡슐 밑에 자리가 캐릭가챠의 바닥쪽

    private GameStateManager g_GameMangerScript;
    /// <summary>
    /// Set through SetHeadminion; FollowPlayer and ChangetCameraAimHeadMinion read it without a
    /// null check, so it must be set before PLAY is reached.
    /// </summary>
    private Transform obj_TargetPlayerTransform;
    private Vector3 v_DefaultCameraManagerPos;
    private Vector3 v_DefaultCameraPos;
    private Quaternion q_DefaultCameraRotate;
    private CameraController g_CameraControllerScript;
    private Vector3 v_CapsuleCameraPos;
    private float f_CameraMoveSpeed = 8f;
    private void Awake()
    {
        InitState();
    }

    //초기화
    private void InitState()
    {
        g_GameMangerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();
        // Captured once in Awake and restored by CameraChangeToMain.
        v_DefaultCameraPos = obj_MainCamera.transform.localPosition;
        q_DefaultCameraRotate = obj_MainCamera.transform.localRotation;

        v_DefaultCameraManagerPos = obj_Camera_Default_Pos.transform.localPosition;
        this.gameObject.transform.localPosition = v_DefaultCameraManagerPos;

        // Searched for on the main camera and its children.
        g_CameraControllerScript = obj_MainCamera.transform.GetComponentInChildren<CameraController>();  //카메라 컨트롤러
    }

    private void Start()
    {
    }

    private void Update()
    {
        t_nGameState = g_GameMangerScript.GetGameState();

        GameProcess();
    }

    private void LateUpdate()
    {
    }

    void GameProcess()      //게임 상태별 처리
    {
        switch (t_nGameState)
        {
            case GAME_STATE_PLAY:
                FollowPlayer();
                break;
        }
    }

    //플레이어 가운데로 카메라를 옮김.
    public void SetHeadminion(Transform headminion)
    {
        obj_TargetPlayerTransform = headminion;
    }

    //카메라가 플레이어 캐릭터를 따라다님.
    private void FollowPlayer()
    {
        // With t = deltaTime × 8, at 60 fps t ≈ 0.133, so each frame closes about 13% of the
        // remaining gap and the rig eases in without ever landing exactly. A frame longer than
        // 0.125 s gives t > 1, which Lerp clamps, so the rig snaps to the target.
        transform.position = Vector3.Lerp(this.transform.position, obj_TargetPlayerTransform.position, Time.deltaTime * f_CameraMoveSpeed);
    }

    private void CameraChangeToCapsule()
    {
    }

    //카메라가 원래 위치로 돌아옴.
    public void CameraChangeToMain()
    {
        obj_MainCamera.transform.localPosition = v_DefaultCameraPos;
        obj_MainCamera.transform.localRotation = q_DefaultCameraRotate;
        this.gameObject.transform.localPosition = v_DefaultCameraManagerPos;

        // Also resets the aim target and the zoom to the lobby view.
        g_CameraControllerScript.LookAtStageWaitViewPoint();
    }

    public void ChangeCameraOrthoSize(float OtrhoSize, float duration)
    {
        g_CameraControllerScript.ChangeCameraOrthoSize(OtrhoSize, duration);
    }

    //delay 후에 카메라 크기 변경
    public void ChangeCameraOrthoSize(float OtrhoSize, float delay, float duration)
    {
        // Each call starts its own coroutine, and earlier pending ones are not cancelled.
        StartCoroutine(ChangeCameraOrthoSizeLater(OtrhoSize, delay, duration));
    }

    IEnumerator ChangeCameraOrthoSizeLater(float OtrhoSize, float delay, float duration)
    {
        yield return new WaitForSeconds(delay);
        g_CameraControllerScript.ChangeCameraOrthoSize(OtrhoSize, duration);
    }

    /// <summary>
    /// Blur in by step from startBlur to topBlur, then back down to endBlur after delay.
    /// </summary>
    public void BlurAction(float step, float startBlur, int iterations, float topBlur, float delay, float endBlur, int endIterations)
    {
        StartCoroutine(BlurActionRoutine(step, startBlur, iterations, topBlur, delay, endBlur, endIterations));
    }

    IEnumerator BlurActionRoutine(float step, float startBlur, int iterations, float topBlur, float delay, float endBlur, int endIterations)
    {
        // Takes one frame per step: InSideFadeOut's steps of 0.05 from 0 to below 0.8 take about
        // 16 frames. step must be positive, or the loop never ends when startBlur is below
        // topBlur.
        for (float blur = startBlur; blur < topBlur; blur += step)
        {
            g_CameraControllerScript.SetBlurEffect(true, blur, iterations);
            yield return null;
        }
        yield return new WaitForSeconds(delay);
        // An endBlur of 0 turns the blur off at the end.
        g_CameraControllerScript.SetBlurEffect(endBlur > 0, endBlur, endIterations);
    }

    //안쪽 화면을 흐리게 한 뒤 UI 카메라를 켜거나 끔
    public void InSideFadeOut(float duration, bool state)
    {
        BlurAction(0.05f, 0f, 1, 0.8f, duration, 0f, 1);
        // Runs at once, not after the blur, because BlurAction only starts a coroutine.
        SetUICameraActive(state);
    }

    //목표 위치로 카메라가 다가가며 확대
    public void OrthogonalZoomAction(Vector3 target, float duration)
    {
        transform.DOMove(target, duration);
        // 2.5 maps to f_Size_25, and the move and the zoom share one duration, so they finish
        // together.
        g_CameraControllerScript.ChangeCameraOrthoSize(2.5f, duration);
    }

    //무료 광고 화면: 카메라를 기본 자리로, 플레이어 캐릭터를 보여줌
    public void SetFreeAdPosColor(MinionArrayManager minionArrayManager)
    {
        CameraChangeToMain();
        // Runs after the camera reset; it removes the current minions before the preview character
        // is shown.
        minionArrayManager.AllRemoveGameObjMinion();
        minionArrayManager.PreviewPlayerCharacter();
    }

    //카메라가 플레이어를 바라봄.
    public void ChangetCameraAimHeadMinion()
    {
        g_CameraControllerScript.LookAtHeadMinion(obj_TargetPlayerTransform);
    }

    public void LookAtStageSelecterViewPoint()
    {
        g_CameraControllerScript.LookAtStageSelecterViewPoint();
    }

    public void SetBlurEffect(bool state, float blurSize, int blurIterations)
    {
        g_CameraControllerScript.SetBlurEffect(state, blurSize, blurIterations);
    }
    public void SetMotionblurEffect(bool state)
    {
        g_CameraControllerScript.SetMotionBlurEffect(state);
    }

    public void SetUICameraActive(bool state)
    {
        obj_UI_Camera.SetActive(state);
    }
}
