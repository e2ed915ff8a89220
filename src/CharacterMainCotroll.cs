/*
 * Drives the first-person player each frame. It turns MainGUIController's move and look input into
 * movement through the CharacterController, plus body yaw and camera pitch with GunMove's recoil
 * added, and fires through ShootController while the fire flag is set. Health is shown as text,
 * and falling below -50 or reaching zero health sets death.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterMainCotroll : MonoBehaviour
{
    //Проверка количества экземпляров класса
    public static CharacterMainCotroll Instance;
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



    //ссылка на текст для отображения хп
    public Text textController;

    //скорость
    public float moveSpeed;
    public float lookSpeed;

    public int playerHP;
    CharacterController controller;

    //ссылка на камеру
    public GameObject cam;

    //Переменные для игрока: смерть
    bool m_death;
    public bool death
    {
        get
        {
            return m_death;
        }
        set
        {
            // Only a false-to-true change opens the dead screen; Update assigns this every frame,
            // so the check keeps the screen from being reopened on each frame.
            if (m_death != value)
            {
                if (value)
                {
                    DeadScreenController.Instance.ShowDeadScreen();
                }
            }
            m_death = value;
        }
    }

    //инициализация переменных
    Vector3 controllerSimpleMove;
    Quaternion rotationResultX;
    Quaternion rotationResultY;
    
    void Start ()
    {
        //Запоминаем контроллер и выставляем переменные
        controller = gameObject.GetComponent<CharacterController>();
    }

    public bool shoot;
    public void OnFireDown()
    {
        shoot = true;
    }

    public void OnFireUp()
    {
        shoot = false;
    }

    public void Reload()
    {
        ShootController.Instance.Reload();
    }
    
    void Update ()
    {
        if (transform.position.y <= -50) playerHP = 0; 

        textController.text = playerHP.ToString();
        

        if (shoot)
        {
            ShootController.Instance.Shoot();
        }

        //движение
        controllerSimpleMove = transform.TransformDirection (MainGUIController.Instance.moveVector) * moveSpeed;
        // Pitch is the look vector's x, negated and scaled. For example, lookSpeed 1 and
        // lookVector.x -40 give 40 × 1.5 × 0.7 = 42 degrees before recoil, and the result is
        // clamped to ±85 so the view cannot flip over.
        Vector3 camAngles = new Vector3(-MainGUIController.Instance.lookVector.x, 0f, 0f) * (lookSpeed + 0.5f) * 0.7f + GunMove.Instance.randomCam * 2f;
        camAngles.x = Mathf.Clamp(camAngles.x, -85f, 85f);

        rotationResultX = Quaternion.Euler(new Vector3(0, MainGUIController.Instance.lookVector.y, 0) * (lookSpeed + 0.5f) + new Vector3(0f, 270f, 0f));
        rotationResultY = Quaternion.Euler(camAngles);

        //смерть
        death = playerHP <= 0;
        if (death)
        {
            NewGUIController.Instance.SetGUIEnable(false);
            playerHP = -1;
        }

        //Применяем изменения положения
        controller.SimpleMove(controllerSimpleMove);
        // The Lerp factor 30 × deltaTime is 0.5 at 60 fps, so half the remaining turn is made per
        // frame.
        transform.rotation = Quaternion.Lerp(transform.rotation, rotationResultX, 30f * Time.deltaTime);
        cam.transform.localRotation = Quaternion.Lerp(cam.transform.localRotation, rotationResultY, 30f * Time.deltaTime);
    }
    
}
