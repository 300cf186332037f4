/*
 * Drives the sign-up form: five text fields, a newsletter toggle, an EULA toggle and a continue
 * button. Awake takes the PlayfabManager singleton and subscribes to its registration-result
 * event. Start clears the toggles and wires each field so Enter moves focus onward, while Update
 * moves focus with Tab and Shift+Tab through the same shared index. ConfirmButton checks that
 * every field is filled and the EULA is accepted, then copies display name, email and password
 * onto the manager and calls Authenticate. A successful result sends the launcher back to the
 * login panel.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JaldeNia;

namespace IxroVel
{
    public class SignUpUI : MonoBehaviour
    {
        [Header("First name Input")]
        [SerializeField]
        private TMP_InputField m_FirstNameInput;
        [SerializeField]
        private GameObject m_FirstNameInputError;

        [Header("Last name Input")]
        [SerializeField]
        private TMP_InputField m_LastNameInput;
        [SerializeField]
        private GameObject m_LastNameInputError;

        [Header("Display name Input")]
        [SerializeField]
        private TMP_InputField m_DisplayNameInput;
        [SerializeField]
        private GameObject m_DisplayNameInputError;

        [Header("Email Input")]
        [SerializeField]
        private TMP_InputField m_EmailInput;
        [SerializeField]
        private GameObject m_EmailInputError;

        [Header("Password Input")]
        [SerializeField]
        private TMP_InputField m_PasswordInput;
        [SerializeField]
        private GameObject m_PasswordInputError;

        [Header("Toggles")]
        [SerializeField]
        private TextMeshProUGUI m_eulaText;
        [SerializeField]
        private Toggle m_eulaToggle;
        [SerializeField]
        private Toggle m_newsLetterToggle;


        [Header("Other")]
        [SerializeField]
        private Button m_continueButton;
        /// <summary>
        /// Set in Awake from the singleton. ConfirmButton writes the credentials and auth type onto
        /// it before calling Authenticate.
        /// </summary>
        private PlayfabManager m_authService;

        private Color m_normalColor = Color.white;
        private Color m_errorColor = Color.red;

        /// <summary>
        /// Focus index shared by the Tab handling, the field select and submit listeners, and
        /// SelectInputField. Values 0–4 are the text fields in form order, 5 is the newsletter
        /// toggle, 6 the EULA toggle and 7 the continue button.
        /// </summary>
        private int m_inputSelected;
        /// <summary>
        /// Last state passed to ShowPasswordToggle.
        /// </summary>
        private bool m_showPassword;
        private int m_errorIndex;



        private void Awake()
        {
            m_authService = Singleton<PlayfabManager>.Instance;
            // The event is static, so the handler is attached class-wide in Awake and is in place
            // before Start or any button press.
            PlayfabManager.OnRegisterResult += OnSignUpHandled;
        }

        private void Start()
        {
            // Both toggles start off each time Start runs, so the user must tick the EULA before
            // ConfirmButton can pass.
            m_newsLetterToggle.isOn = false;
            m_eulaToggle.isOn = false;

            // force normal color again
            m_eulaToggle.onValueChanged.AddListener(x =>
            {
                // Any change, on or off, clears the red tint that ConfirmButton applies; the next
                // confirm checks the toggle again.
                m_eulaText.color = m_normalColor;
            });



            // Clicking into a field syncs the index so Tab continues from there. Enter sets the
            // next index and moves focus: Enter in the password field gives 5 and selects the
            // newsletter toggle.
            m_FirstNameInput.onSelect.AddListener(x => m_inputSelected = 0);
            m_FirstNameInput.onSubmit.AddListener(x =>
            {
                m_inputSelected = 1;
                SelectInputField();
            });

            m_LastNameInput.onSelect.AddListener(x => m_inputSelected = 1);
            m_LastNameInput.onSubmit.AddListener(x =>
            {
                m_inputSelected = 2;
                SelectInputField();
            });

            m_DisplayNameInput.onSelect.AddListener(x => m_inputSelected = 2);
            m_DisplayNameInput.onSubmit.AddListener(x =>
            {
                m_inputSelected = 3;
                SelectInputField();
            });

            m_EmailInput.onSelect.AddListener(x => m_inputSelected = 3);
            m_EmailInput.onSubmit.AddListener(x =>
            {
                m_inputSelected = 4;
                SelectInputField();
            });

            m_PasswordInput.onSelect.AddListener(x => m_inputSelected = 4);
            m_PasswordInput.onSubmit.AddListener(x =>
            {
                m_inputSelected = 5;
                SelectInputField();
            });



        }

        private void Update()
        {
            // Shift is tested first because a plain Tab press also matches the else branch, so
            // swapping the branches would make Shift+Tab move forward. Only the left Shift key
            // counts. From index 0, Shift+Tab gives -1, which wraps to 7, the continue button.
            if (Input.GetKeyDown(KeyCode.Tab) && Input.GetKey(KeyCode.LeftShift))
            {
                m_inputSelected--;
                if (m_inputSelected < 0) 
                { 
                    m_inputSelected = 7; 
                }

                SelectInputField();
            }
            else if (Input.GetKeyDown(KeyCode.Tab))
            {
                m_inputSelected++;
                if (m_inputSelected > 7) 
                { 
                    m_inputSelected = 0; 
                }
                SelectInputField();
            }

        }

        /// <summary>
        /// An index outside 0–7 matches no case and leaves focus where it is.
        /// </summary>
        private void SelectInputField()
        {
            switch (m_inputSelected)
            {
                case 0:
                    m_FirstNameInput.Select();
                    break;
                case 1:
                    m_LastNameInput.Select();
                    break;
                case 2:
                    m_DisplayNameInput.Select();
                    break;
                case 3:
                    m_EmailInput.Select();
                    break;
                case 4:
                    m_PasswordInput.Select();
                    break;
                case 5:
                    m_newsLetterToggle.Select();
                    break;
                case 6:
                    m_eulaToggle.Select();
                    break;
                case 7:
                    m_continueButton.Select();
                    break;
            }
        }

        public void ConfirmButton()
        {
            ClearError();
            bool conditionNotMet = false;

            //check if all inputs are filled
            conditionNotMet |= CheckIfNullOrEmpty(m_FirstNameInput, m_FirstNameInputError);
            conditionNotMet |= CheckIfNullOrEmpty(m_LastNameInput, m_LastNameInputError);
            conditionNotMet |= CheckIfNullOrEmpty(m_DisplayNameInput, m_DisplayNameInputError);
            conditionNotMet |= CheckIfNullOrEmpty(m_EmailInput, m_EmailInputError);
            conditionNotMet |= CheckIfNullOrEmpty(m_PasswordInput, m_PasswordInputError);
            conditionNotMet |= !m_eulaToggle.isOn;
            // A missing EULA tick colours its text red. The toggle listener set in Start restores
            // the normal colour on the next change.
            if(!m_eulaToggle.isOn)
            {
                m_eulaText.color = m_errorColor;
                conditionNotMet = true;
            }
            else
            {
                m_eulaText.color = m_normalColor;
            }

            // On failure nothing is sent, and the error markers stay visible until the next
            // ClearError.
            if (conditionNotMet)
                return;

            Debug.Log("Registering User " + m_DisplayNameInput.text);
            // The display name is sent as the username. First and last names are only checked for
            // being filled; nothing here passes them on.
            m_authService.Username = m_DisplayNameInput.text;
            m_authService.Email = m_EmailInput.text;
            m_authService.Password = m_PasswordInput.text;
            m_authService.AuthType = AuthTypes.RegisterPlayFabAccount;

            // Called only after username, email, password and AuthType are all set on the manager.
            m_authService.Authenticate();

        }

        /// <summary>
        /// Returns true and shows the error object when the field is empty. Whitespace-only text
        /// counts as filled, because IsNullOrEmpty does not trim.
        /// </summary>
        private bool CheckIfNullOrEmpty(TMP_InputField inputfield, GameObject error)
        {
            if (string.IsNullOrEmpty(inputfield.text))
            {
                error.SetActive(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Standard content type shows the password in plain text and Password masks it;
        /// ForceLabelUpdate redraws the text so the change shows at once.
        /// </summary>
        public void ShowPasswordToggle(bool IsOn)
        {
            m_showPassword = IsOn;
            if (m_showPassword)
            {
                m_PasswordInput.contentType = TMP_InputField.ContentType.Standard;
            }
            else
            {
                m_PasswordInput.contentType = TMP_InputField.ContentType.Password;
            }
            m_PasswordInput.ForceLabelUpdate();
        }

        /// <summary>
        /// Hides only the five field error objects. The EULA tint is handled in ConfirmButton and
        /// by the toggle listener.
        /// </summary>
        public void ClearError()
        {
            m_FirstNameInputError.SetActive(false);
            m_LastNameInputError.SetActive(false);
            m_DisplayNameInputError.SetActive(false);
            m_EmailInputError.SetActive(false);
            m_PasswordInputError.SetActive(false);

        }

        /// <summary>
        /// Logs the service message. On success it returns to login; on failure the form stays open
        /// so the user can correct the input.
        /// </summary>
        public void OnSignUpHandled(RegisterDataResult result)
        {
            Debug.Log(result.message);
            if (result.result)
            {
                Back();
            }
        }


        public void Back()
        {
            Singleton<LauncherUI>.Instance.ShowPanel(LauncherUI.Panel.Login);
        }
    }
}
