/*
 * Animates the held weapon. Update picks a target position and field of view from the aim state
 * and the move and look input, FixedUpdate eases the gun and weapon camera toward them, and
 * ShootAnim kicks gun and camera for recoil. ShootAnim relies on the GunType taken in Start, and
 * the recoil it stores in randomCam is also added to the player's camera pitch.
 */
using UnityEngine;

public class GunMove : MonoBehaviour
{
    //Проверка количества экземпляров класса
    public static GunMove Instance;
    void Awake()
    {
        if (!Instance)
            Instance = this;
    }
    void OnDestroy()
    {
        if (Instance)
            Instance = null;
    }



    //Переменные настроки скорости
    public float hardness;
    public float moveHardness;

    //Камеры оружия
    public GameObject cam;
    public GameObject _cam;

    //Переменные хранения положения
    int fieldOfView;
    Vector3 currentPosition;
    Vector3 currentPositionBack;
    Vector3 outPosition;
    Vector3 snipePosition;
    Vector3 currentRotation;
    Vector3 currentCamRotation;
    public Vector3 randomCam;

    GunType gunType;


    //Отдача (анимация) при выстрелах
    public void ShootAnim()
    {
        // Recoil ranges scale with GunType.Recoil; for example, Recoil 0.5 gives a pitch kick in
        // [-1, 0] and a sideways kick in [-0.5, 0.5].
        randomCam = new Vector3(Random.Range(-gunType.Recoil, 0f) * 2f, Random.Range(-gunType.Recoil, gunType.Recoil), 0f);

        // The 0.03-unit backward push is added to the aim or rest base, and FixedUpdate then eases
        // the gun back.
        transform.localPosition = currentPositionBack + snipePosition + (Vector3.back + new Vector3(0f, 0f, Random.Range(-gunType.Recoil, gunType.Recoil))) * 0.03f;

        transform.localRotation = Quaternion.Euler(currentRotation + new Vector3(Random.Range(-gunType.Recoil, 0f), Random.Range(-gunType.Recoil, gunType.Recoil) * 0.3f, 0f) * 15f);

        cam.transform.localRotation = Quaternion.Euler(currentCamRotation + randomCam * 5f);

    }
    
    void Start ()
    {
        //Запоменание положения
        currentPosition = transform.localPosition;
        currentRotation = transform.localRotation.eulerAngles;

        gunType = GetComponent<GunType>();
    }
    
    void Update ()
    {
        //Смещение в положении при ходьбе и анимация
        if (MainGUIController.Instance.snipe)
        {
            fieldOfView = 30;
            snipePosition = new Vector3(-0.05766633f, -0.07056541f, 0.1339119f);
            currentPositionBack = Vector3.zero;
            // While aiming, the fixed aim offset replaces the rest position; sway is input ×
            // moveHardness × 0.001, with look movement weighted five times.
            outPosition = (MainGUIController.Instance.moveVector + MainGUIController.Instance.deltaLookVector * 5f) * moveHardness * 0.001f + snipePosition;
        }
        else
        {
            fieldOfView = 60;
            currentPositionBack = currentPosition;
            snipePosition = Vector3.zero;
            outPosition = currentPosition + (MainGUIController.Instance.moveVector + MainGUIController.Instance.deltaLookVector * 5f) * moveHardness * 0.001f;
        }
    }

    void FixedUpdate()
    {
        // hardness is a per-physics-step fraction: 0.2 closes a fifth of the gap each step, 1
        // snaps and 0 freezes.
        transform.localPosition = Vector3.Lerp(transform.localPosition, outPosition, hardness);
        transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(currentRotation), hardness);
        _cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(_cam.GetComponent<Camera>().fieldOfView, fieldOfView, hardness);
        currentCamRotation = cam.transform.localRotation.eulerAngles;

    }
}
