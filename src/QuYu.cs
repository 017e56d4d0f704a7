/*
 * Drives one map-area toggle from the M_Area row whose f_name equals quyuname. Awake caches the
 * Toggle and then applies lock and default-area state. unlockQuyu re-enables the toggle later.
 * gotoQuyu is the toggle's value handler and navigates through DiQuPage only while the area is
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

    public class QuYu : MonoBehaviour
    {
        public string quyuname;
        public Text nameLabel;

        public GameObject longicon;
        public Image icon;
        public Image[] roads;

        private Toggle _toggle;

        private void Awake()
        {
            // init writes to _toggle, so the toggle must be cached before init runs.
            _toggle = GetComponent<Toggle>();
            init();
        }

        private void init()
        {
            M_Area quyu = M_Area.FindEntity((entity) => entity.f_name.Equals(quyuname));

            if (quyu.f_islock)
            {
                _toggle.interactable = false;
                nameLabel.text = "??";

                // One new material is shared by the icon and every road image, so all of them turn
                // grey together.
                Material mm = new Material(Shader.Find("Custom/ImageGreyShader"));
                icon.material = mm;
                for (int i = 0; i < roads.Length; i++)
                {
                    roads[i].material = mm;
                }
            }

            // This check runs after the lock branch, so a locked default area is still switched on
            // and shows longicon.
            if (DiQuPage.isDefaultArea(quyu))
            {
                _toggle.isOn = true;
                longicon.SetActive(true);
            }
        }

        public void unlockQuyu()
        {
            _toggle.interactable = true;

            // Swaps the grey material for a fresh shared one. The "??" label set in init is not
            // touched here.
            Material mm = new Material(Shader.Find("Unlit/Transparent Colored"));
            icon.material = mm;

            for (int i = 0; i < roads.Length; i++)
            {
                roads[i].material = mm;
            }
        }

        public void gotoQuyu(bool isOn)
        {
            if (isOn)
            {
                // Once any toggle in the group is on, the group can no longer be switched all off.
                _toggle.group.allowSwitchOff = false;
            }

            if (isOn)
            {
                SE.Button.Play();
                // The lock flag is read again here rather than cached, so an area unlocked in data
                // after Awake navigates normally.
                M_Area quyu = M_Area.FindEntity((entity) => entity.f_name.Equals(quyuname));
                if (!quyu.f_islock)
                {
                    longicon.SetActive(true);
                    DiQuPage.GotoQuyu(quyuname);
                }

            }
        }
    }
