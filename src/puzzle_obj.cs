/*
 * Drives one draggable piece or target outline in a shape-matching game. Each frame it keeps the
 * object upright, recentres it if it leaves the camera view, nudges loose pieces with random
 * forces and steps an alpha fade. While the player drags a piece, set_complete compares it on
 * every move against unfinished outlines of the same name from the controller's list_data. A close
 * match snaps it into place, strips its physics and checks whether every outline is filled to
 * finish the level. Setting is_active_help spawns a pointer-marked clone that creeps toward its
 * outline on its own and destroys itself two seconds after landing.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.EventSystems;

public class puzzle_obj : MonoBehaviour , IBeginDragHandler, IDragHandler, IEndDragHandler
{
	/// <summary>
	/// Marks a target outline rather than a movable piece; outlines ignore drag events and never
	/// receive the random drift forces.
	/// </summary>
	public bool is_shadow = false;
	/// <summary>
	/// Kind flags: is_same accepts a pair only if both share one of these three; is_puzzle also
	/// enables the drift and is hidden when the level completes.
	/// </summary>
	public bool is_puzzle = false;
	public bool is_alphabet = false;
	public bool is_number = false;

	/// <summary>
	/// Holds the game_controller used for list_data, sounds and the help pointer; drag, help and
	/// completion all read it.
	/// </summary>
	public GameObject game_controler_object;
    /// <summary>
    /// Set on both the piece and its outline when they snap; it stops drift, dragging and help, and
    /// complete_all_work waits until every outline has it.
    /// </summary>
    public bool is_completed = false;

    /// <summary>
    /// Played through the controller on completion, only for alphabet or number pieces that are not
    /// help clones.
    /// </summary>
    public AudioClip sound = null;
    /// <summary>
    /// Rebuilt by get_shadow_objects; null until a drag begins or help runs, and set_complete
    /// iterates it.
    /// </summary>
    List<GameObject> list_shadows = null;

    /// <summary>
    /// One-shot request read by active_help: set it true and the next Update spawns a single helper
    /// clone and clears the flag.
    /// </summary>
    public bool is_active_help = false;
    /// <summary>
    /// True only on helper clones; Update then runs move_help each frame while the clone is
    /// unfinished.
    /// </summary>
    public bool is_help = false;
    public bool is_help_paid = false;
    /// <summary>
    /// Record when a helper reached its outline; move_help destroys the clone time_show_user
    /// seconds after that.
    /// </summary>
    bool is_help_complete = false;
    float time_help_complete = 0;

    public string description = string.Empty;


    void Start()
    {
        // Captures the starting colour the fade steps are based on, so a SpriteRenderer must be
        // present here.
        init_fade();
    }

    void Update()
    {
        // Euler z is reported in 0..360, so it is read as a turn in -180..180: a tilt past 30
        // degrees either way snaps back upright.
        float tilt = Mathf.DeltaAngle(0, this.transform.rotation.eulerAngles.z);
        if (tilt > 30)
        {
            set_vertical_original();
        }
        else if (tilt < -30)
        {
            set_vertical_original();
        }

        // Checked after straightening, before help and drift, so an off-screen object is recentred
        // before this frame's push.
        check_moving_off_screen();

        if (is_help && !is_completed)
        {
            StartCoroutine(move_help());
        }

        active_help();

        // add force
        if (is_puzzle && !is_shadow && !is_completed && this.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            // forces[0] is read unconditionally and a second vector only when present; dividing by
            // FORCE_SPEED keeps each per-frame push small.
            List<Vector2> forces = game_model.random_force();

            this.gameObject.GetComponent<Rigidbody2D>().AddForce(forces[0] / game_model.FORCE_SPEED);
            if (forces.Count >= 2)
            {
                this.gameObject.GetComponent<Rigidbody2D>().AddForce(forces[1] / game_model.FORCE_SPEED);
            }
        }

        beat_fade();
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Touching anything that is not a puzzle_obj makes this box collider solid, so after that
    /// contact it collides instead of passing through; touching another piece or outline changes
    /// nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        puzzle_obj component = other.gameObject.GetComponent("puzzle_obj") as puzzle_obj;
        if (component != null)
        {
            if (component.is_shadow)
            {

            }
        }
        else
        {
            Debug.Log("detect other");
            this.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;


        }
    }

    /// <summary>
    /// Zeroes only the z rotation, keeping x and y.
    /// </summary>
    void set_vertical_original()
    {
        Vector3 new_rotate = this.transform.rotation.eulerAngles;
        new_rotate.z = 0;
        this.transform.localEulerAngles = new_rotate;
    }

    /// <summary>
    /// set_top and set_under_puzzle change only z; move_help raises a travelling helper to z 0 and
    /// drops it to 1.1 when it lands.
    /// </summary>
    void set_top()
    {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0f);
    }

    void set_under_puzzle()
    {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 1.1f);
    }

    void check_moving_off_screen()
    {
        // Any screen coordinate below 0 or past the screen size counts as outside; on a
        // 1080-pixel-wide screen, x = 1100 hits the right-bound case.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(this.transform.position);
        bool is_outside = false;
        if (screenPos.x < 0)
        {
            print("Left bounds");
            is_outside = true;
        }
        else if (screenPos.x > Screen.width)
        {
            print("Right bounds");
            is_outside = true;
        }
        else if (screenPos.y < 0)
        {
            print("bottom bounds");
            is_outside = true;
        }
        else if (screenPos.y > Screen.height)
        {
            print("top bounds");
            is_outside = true;
        }

        if (is_outside)
        {
            move_back_to_screen();
        }
    }
    
    public void move_back_to_screen()
    {
		// Recentres at the parent's origin, then pushes with the random forces at full strength,
		// not divided by FORCE_SPEED as in the drift.
		this.gameObject.transform.localPosition = Vector3.zero;
        List<Vector2> forces = game_model.random_force();

        this.gameObject.GetComponent<Rigidbody2D>().AddForce(forces[0]);
        if (forces.Count >= 2)
        {
            this.gameObject.GetComponent<Rigidbody2D>().AddForce(forces[1]);
        }
    }

    /// <summary>
    /// True when the other object shares a kind flag, has exactly the same name and lies within
    /// COMPLETE_DISTANCE_DIFFER on both x and y, a square window; z is ignored. With a limit of
    /// 0.5, offsets 0.4 and 0.3 match, 0.6 and 0 do not.
    /// </summary>
    bool is_same(GameObject gameObject_shadow)
    {

        puzzle_obj component = gameObject_shadow.GetComponent("puzzle_obj") as puzzle_obj;
        if (component != null)
        {
            // check_type
            bool is_same_type = ( (component.is_alphabet && this.is_alphabet) || (component.is_number && this.is_number) || (component.is_puzzle && this.is_puzzle) );

            // check name
            bool is_same_name = this.gameObject.name.Equals(gameObject_shadow.name);

            if (is_same_type && is_same_name)
            {
                float dx = Mathf.Abs(this.gameObject.transform.position.x - gameObject_shadow.gameObject.transform.position.x);
                float dy = Mathf.Abs(this.gameObject.transform.position.y - gameObject_shadow.gameObject.transform.position.y);

                return (dx <= constants.COMPLETE_DISTANCE_DIFFER) && (dy <= constants.COMPLETE_DISTANCE_DIFFER);
               
            }
        }

        return false;
    }

    void get_shadow_objects()
    {
        // Rebuilt from scratch: only outlines with this exact name that are not yet completed; any
        // list_data entry whose name matches must carry a puzzle_obj.
        list_shadows = new List<GameObject>();
        game_controller gc = game_controler_object.GetComponent<game_controller>();
        foreach (GameObject go in gc.list_data)
        {
            puzzle_obj component = go.GetComponent<puzzle_obj>();
            if (this.gameObject.name.Equals(go.name))
            {
                if (component.is_shadow && !component.is_completed)
                {
                    list_shadows.Add(go);
                }
            }
        }
    }

    /// <summary>
    /// Always plays the controller's completion sound and this particle system; non-helper alphabet
    /// and number pieces also report success and play their own clip.
    /// </summary>
    void complete_effect_and_sound()
    {
        game_controller gc = game_controler_object.GetComponent<game_controller>();
        gc.sound_complete_puzzle();

        // complete effect
        this.gameObject.GetComponent<ParticleSystem>().Play();

        // sound
        if (is_alphabet || is_number)
        {
            if (!is_help)
            {
                gc.mark_puzzle_part_success(this.gameObject);
                gc.play_sound(sound);
            }
        }

    }

    /// <summary>
    /// Runs on every drag step; for each outline is_same accepts it marks both finished, snaps the
    /// piece onto it at LAYER_PLAYER_COMPLETE depth, removes the piece's body and colliders and the
    /// outline's collider, hides the outline sprite and starts the level check.
    /// </summary>
    void set_complete()
    {
        foreach( GameObject go in list_shadows)
        {
            if (is_same(go))
            {
                is_completed = true;
                puzzle_obj component = go.GetComponent("puzzle_obj") as puzzle_obj;
                component.is_completed = true;
                complete_effect_and_sound();

                // move to target position
                this.gameObject.transform.position = go.transform.position;
                this.gameObject.transform.position = helper.set_vector3_z(this.gameObject.transform.position, constants.LAYER_PLAYER_COMPLETE);

                // set complete and remove all event
                Destroy(this.gameObject.GetComponent<Rigidbody2D>()); // remove component
                Destroy(this.gameObject.GetComponent<BoxCollider2D>());
                Destroy(go.GetComponent<BoxCollider2D>());
                go.GetComponent<SpriteRenderer>().enabled = false;

                Debug.Log("COMPLETED!! EFFECT HERE");

                // Every completion starts this check; only the one after the last outline finishes
                // gets past its early exit.
                StartCoroutine(complete_all_work());

            }
        }

      


    }

    /// <summary>
    /// Stops at the first unfinished outline in list_data. Otherwise plays the level effects, waits
    /// 0.3 seconds, switches the background music, shows the first list_data entry's sprite and
    /// hides every loose puzzle piece before game_over.
    /// </summary>
    IEnumerator complete_all_work()
    {
        game_controller gc = game_controler_object.GetComponent<game_controller>();

        foreach (GameObject go in gc.list_data)
        {
            puzzle_obj component = go.GetComponent<puzzle_obj>();
            if (component.is_shadow)
            {
                if (!component.is_completed)
                {
                    yield break;
                }
            }
            

        }

        Debug.Log("COMPLETED ALL! CONGRATULATION");
        gc.effect_complete_character();
        gc.sound_effect_level_complete();

        yield return new WaitForSeconds(0.3f);
        background_sound.Instance.change_success();

        gc.list_data[0].GetComponent<SpriteRenderer>().enabled = true;
        foreach (GameObject go in gc.list_data)
        {
            puzzle_obj component = go.GetComponent<puzzle_obj>();
            if (component.is_shadow == false && component.is_puzzle == true)
            {
                go.GetComponent<SpriteRenderer>().enabled = false;
            }
        }

        gc.game_over();
        yield return null;
    }


    /// <summary>
    /// Steers a helper to the first unfinished outline of its name. Each frame it lifts the clone
    /// to z 0 and moves it 0.1% of the remaining gap, so travel slows as it nears: from 10 units
    /// away the first step is 0.01. Once is_same accepts, it snaps, straightens, sinks to z 1.1,
    /// plays the cue and stamps the time; is_completed stays false, so Update keeps starting this
    /// and the top branch removes the clone later.
    /// </summary>
    IEnumerator move_help()
    {
        // delete
        if (is_help_complete)
        {
            // time_show_user (2 seconds) is how long a landed helper stays before leaving
            // list_data and being destroyed.
            if (Time.time - time_help_complete > time_show_user)
            {
                game_controller gc = game_controler_object.GetComponent<game_controller>();
                gc.list_data.Remove(this.gameObject);
                Destroy(this.gameObject);
            }
        }

        // find object shadow
        get_shadow_objects();

        if (list_shadows.Count > 0)
        {
            GameObject go = list_shadows[0];
            float timeSinceStarted = 0;
            Vector3 newPosition = go.transform.position;

            while (!is_help_complete)
            {
                set_top();
                timeSinceStarted += Time.deltaTime;
                this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, newPosition, 0.001f );
                if (is_same(go))
                {
                    this.gameObject.transform.position = go.transform.position;
                    set_vertical_original();
                    set_under_puzzle();
                    complete_effect_and_sound();
                    is_help_complete = true;
                    time_help_complete = Time.time;
                    print("help complete");
                    yield break;
                }
                print("help run");
                yield return null;
            }
        }
    }

    /// <summary>
    /// Clones this piece under the same parent and name, so name matching still finds its outline.
    /// The flag is cleared before Instantiate, so the clone does not inherit the request. The clone
    /// gets a pointer and is_help, loses its collider and body so it neither collides nor drifts,
    /// and joins list_data. Completed pieces leave the flag set.
    /// </summary>
    void active_help()
    {
        if (is_completed)
        {
            return;
        }

        if (is_active_help)
        {
            is_active_help = false;
            GameObject parent_tmp = this.gameObject.transform.parent.gameObject;
            GameObject clone = Instantiate(this.gameObject, parent_tmp.transform);
            clone.name = this.gameObject.name;
            puzzle_obj component = clone.GetComponent("puzzle_obj") as puzzle_obj;
            component.description = "help instance";
            component.add_pointer();

            component.is_help = true;
            Destroy(clone.GetComponent<BoxCollider2D>());
            Destroy(clone.GetComponent<Rigidbody2D>());
            game_controller gc = game_controler_object.GetComponent<game_controller>();
            gc.list_data.Add(clone);
        }
    }

    /// <summary>
    /// Attaches an active copy of the controller's help_pointer as a child, scaled to 0.3 and one
    /// unit below, so it travels with the clone.
    /// </summary>
    void add_pointer()
    {
        game_controller gc = game_controler_object.GetComponent<game_controller>();
        GameObject obj = gc.help_pointer;
        GameObject pointer_shadow = Instantiate(obj, this.gameObject.transform);
        pointer_shadow.SetActive(true);
        pointer_shadow.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        pointer_shadow.transform.localPosition = new Vector3(0, -1, 0f);
    }

    /// <summary>
    /// Shows the same pointer marked is_show_position, skipped while any piece is being dragged.
    /// </summary>
    public void show_position()
    {
        if (is_on_drag())
        {
            print("detect working... no need show posotion");
            return;
        }
        game_controller gc = game_controler_object.GetComponent<game_controller>();
        GameObject obj = gc.help_pointer;
        GameObject pointer_shadow = Instantiate(obj, this.gameObject.transform);
        pointer_shadow.SetActive(true);
        pointer_shadow.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        pointer_shadow.transform.localPosition = new Vector3(0, -1, 0f);
        pointer_shadow.GetComponent<help_obj>().is_show_position = true;
    }

    // script drag ==========================================

    public static GameObject DraggedInstance;

    /// <summary>
    /// Captured at OnBeginDrag: the grab offset keeps the piece from jumping to the pointer, and
    /// the camera distance projects the pointer onto the piece's depth.
    /// </summary>
    Vector3 _startPosition;
    Vector3 _offsetToMouse;
    float _zDistanceToCamera;
    /// <summary>
    /// Outlines and finished pieces cannot be dragged. With the piece at z 0 and the camera at z
    /// -10 the distance is 10, so the pointer is projected onto the piece's plane. Rotation is
    /// frozen, outlines are collected for set_complete, and free_space_puzzle_except is called with
    /// false, paired with true in OnEndDrag.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (is_shadow || is_completed)
        {
            return;
        }
        DraggedInstance = this.gameObject; // for overide or detect or something

        _startPosition = transform.position;
        _zDistanceToCamera = Mathf.Abs(_startPosition.z - Camera.main.transform.position.z);

        _offsetToMouse = _startPosition - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, _zDistanceToCamera));

        this.gameObject.GetComponent<Rigidbody2D>().freezeRotation = true;
        set_vertical_original();
        get_shadow_objects();
        game_controller gc = game_controler_object.GetComponent<game_controller>();
        gc.free_space_puzzle_except(this.gameObject, false);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (is_shadow || is_completed)
        {
            return;
        }
        if (DraggedInstance != null)
        {
            Debug.Log("on drag " + DraggedInstance.name);
        }


        // Frames with two or more touches leave the piece where it is.
        if (Input.touchCount > 1) // if there is more than one finger on the screen
        {
            return; // ignore (do nothing)
        }

        // Follows Input.mousePosition plus the saved offset; set_complete then tests for a snap
        // after every move, so a piece completes while still being dragged.
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, _zDistanceToCamera)) + _offsetToMouse;

        set_complete();

    }

    /// <summary>
    /// The controller call and clearing DraggedInstance come before the outline/completed check, so
    /// a piece that snapped mid-drag still releases the shared state; its Rigidbody2D is gone then,
    /// so the early return must precede the body changes. A loose piece is released at rest with
    /// rotation unfrozen.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        game_controller gc = game_controler_object.GetComponent<game_controller>();
        gc.free_space_puzzle_except(this.gameObject, true);

        if (DraggedInstance != null)
        {
            Debug.Log("end drag " + DraggedInstance.name);
        }
        DraggedInstance = null;
        _offsetToMouse = Vector3.zero;

        if (is_shadow || is_completed)
        {
            return;
        }

        this.gameObject.GetComponent<Rigidbody2D>().freezeRotation = false;

        this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;




    }

    bool is_on_drag()
    {
        return DraggedInstance != null;
    }

    // fade ===================================================================================================
    float time;
    Color color_start;

    /// <summary>
    /// Per-beat alpha change: 0.3 / 0.02 = 15 steps, so a full alpha of 1 moves about 0.067 per
    /// beat.
    /// </summary>
    float alpha_step()
    {
        float count = time_duration / time_beat;
        return color_start.a / count;
    }

    void init_fade()
    {
        color_start = this.gameObject.GetComponent<SpriteRenderer>().color;
        time = Time.time;
    }

    float time_duration = 0.3f;
    float time_beat = 0.02f;
    bool is_fade_out = false;
    bool is_fade_in = false;

    /// <summary>
    /// Steps alpha at most once per Update and per time_beat, so frames longer than 0.02 seconds
    /// stretch the fade. RGB is reset to color_start each step.
    /// </summary>
    void beat_fade()
    {
        if (is_fade_out)
        {
            if (Time.time - time > time_beat)
            {
                time = Time.time;
                float a = this.gameObject.GetComponent<SpriteRenderer>().color.a;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(color_start.r, color_start.g, color_start.b, a - alpha_step());

                if (a - alpha_step() <= 0 )
                {
                    // Deactivation stops Update, so beat_fade will not run again until
                    // show_fade_in reactivates the object.
                    this.gameObject.SetActive(false);
                    is_fade_out = false;
                }
            }
        }

        if (is_fade_in)
        {
            if (Time.time - time > time_beat)
            {
                time = Time.time;
                float a = this.gameObject.GetComponent<SpriteRenderer>().color.a;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(color_start.r, color_start.g, color_start.b, a + alpha_step());

                if (a + alpha_step() >= color_start.a)
                {
                    is_fade_in = false;
                }
            }
        }
    }

    /// <summary>
    /// Fades from the current alpha down to zero, then deactivates the object.
    /// </summary>
    public void hide_fade_out()
    {
        is_fade_out = true;
    }

    /// <summary>
    /// Reactivates first, since an inactive object gets no Update and the fade-in would never step.
    /// </summary>
    public void show_fade_in()
    {
        is_fade_out = false; // interupt
        this.gameObject.SetActive(true);
        is_fade_in = true;
    }

    float time_show_user = 2;


}
