/*
 * Exercises the sign-up form on the launcher's sign-up panel. The constructor boots the launcher,
 * finds both panels and the form, and fills the five inputs. Each test therefore starts from a
 * complete form, apart from the unticked EULA toggle. Tests then change single fields to check
 * registration, a refused name, field and EULA errors, keyboard navigation and the password
 * visibility toggle.
 */
using IxroVel;
using JaldeNia.Example;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace JaldeNia.Tests
{
    public class SignUpTests : LauncherTest
    {
        private readonly GameObject m_loginPanel, m_signUpPanel;
        private readonly SignUpUI m_form;

        public SignUpTests()
        {
            Launcher.Boot(ClosedNewsUrl);
            m_loginPanel = Field<GameObject>(Singleton<LauncherUI>.Instance, "m_loginPanel");
            m_signUpPanel = Field<GameObject>(Singleton<LauncherUI>.Instance, "m_signUpPanel");
            m_form = m_signUpPanel.GetComponent<SignUpUI>();
            Run(0.1f);
            // Each input gets its lowercased field name, e.g. "Password" becomes "password", which
            // is why the expected game arguments hold -password "password" and -email "email".
            foreach (string field in new[] { "FirstName", "LastName", "DisplayName", "Email", "Password" })
                Input(field).text = field.ToLower();
        }

        /// <summary>
        /// Inputs are looked up by the pattern m_&lt;field&gt;Input, e.g. "Email" gives
        /// m_EmailInput.
        /// </summary>
        private TMP_InputField Input(string field) => Field<TMP_InputField>(m_form, $"m_{field}Input");

        [Fact]
        public void A_filled_form_registers_and_a_taken_name_is_refused()
        {
            Field<Toggle>(m_form, "m_eulaToggle").isOn = true;
            Input("DisplayName").text = "display name";
            m_form.ConfirmButton();
            Assert.True(m_loginPanel.activeSelf);
            Assert.False(m_signUpPanel.activeSelf);
            // The display name is quoted, so its space stays inside one argument.
            Assert.Equal("-username \"display name\" -password \"password\" -email \"email\"", Constants.GAME_ARGUMENTS);

            Singleton<LauncherUI>.Instance.ShowPanel(LauncherUI.Panel.SignUp);
            // Only the email changes, so the display name registered above is reused and the test
            // expects the attempt refused with the panel left open.
            Input("Email").text = "other";
            m_form.ConfirmButton();
            Assert.True(m_signUpPanel.activeSelf);
            Assert.Contains("Username not available", m_log.ToString());
        }

        [Fact]
        public void An_empty_field_and_an_unticked_eula_stop_the_sign_up()
        {
            var eulaText = Field<TextMeshProUGUI>(m_form, "m_eulaText");
            Input("LastName").text = "";
            m_form.ConfirmButton();
            // LastName is empty and the toggle still off, so only that field's error shows, the
            // EULA text turns red and no username is stored.
            Assert.True(Field<GameObject>(m_form, "m_LastNameInputError").activeSelf);
            Assert.False(Field<GameObject>(m_form, "m_FirstNameInputError").activeSelf);
            Assert.Equal(Color.red, eulaText.color);
            Assert.Null(Singleton<PlayfabManager>.Instance.Username);

            Field<Toggle>(m_form, "m_eulaToggle").isOn = true;
            // Ticking the EULA alone turns its text back to white, without another confirm.
            Assert.Equal(Color.white, eulaText.color);
        }

        [Fact]
        public void Keys_move_through_the_form_and_the_password_can_be_shown()
        {
            // Shift+Tab is expected to select the continue button and Tab then the first name;
            // submitting an input moves selection on to the next one.
            EngineHost.Press(KeyCode.LeftShift, KeyCode.Tab);
            Run(0.1f);
            Assert.Equal(Field<Button>(m_form, "m_continueButton").gameObject, EventSystem.current.currentSelectedGameObject);
            EngineHost.Press(KeyCode.Tab);
            Run(0.1f);
            Assert.Equal(Input("FirstName").gameObject, EventSystem.current.currentSelectedGameObject);
            Input("FirstName").onSubmit.Invoke("");
            Assert.Equal(Input("LastName").gameObject, EventSystem.current.currentSelectedGameObject);

            m_form.ShowPasswordToggle(true);
            Assert.Equal(TMP_InputField.ContentType.Standard, Input("Password").contentType);
            m_form.ShowPasswordToggle(false);
            Assert.Equal(TMP_InputField.ContentType.Password, Input("Password").contentType);
        }
    }
}
