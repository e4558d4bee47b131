/*
 * Drives a parental gate: the constructor draws a first random operation, and ActionCommand checks
 * the typed ResultValue against expectedResult. Failures go through ShowError, which sets
 * ErrorMessagge, IsError and a red BorderEntryColor. Blank or non-numeric input is rejected
 * without counting as a wrong answer. A right answer clears the error state, draws a fresh
 * operation and then calls CommandAction. Three wrong numbers for one operation replace it with a
 * new one.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Parental gate: shows a random arithmetic operation and runs CommandAction once the typed
    /// result is right. Three wrong results in a row bring a new operation.
    /// </summary>
    public class ParentalGateViewModel : BindableBase
    {
        private const string BorderColorNormal = "#143765";
        private const string BorderColorError = "#EA2228";
        private const int MaxWrongAnswers = 3;

        /// <summary>
        /// One generator shared by all gate instances.
        /// </summary>
        private static readonly Random random = new Random();

        private string title;
        private string operationString;
        private string resultValue;
        private string borderEntryColor = BorderColorNormal;
        private bool isError;
        private string errorMessagge;
        private int expectedResult;
        /// <summary>
        /// Counts wrong numeric answers to the current operation; NewOperation sets it back to
        /// zero.
        /// </summary>
        private int wrongAnswers;

        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public string OperationString
        {
            get { return operationString; }
            set { SetProperty(ref operationString, value); }
        }

        public string ResultValue
        {
            get { return resultValue; }
            set { SetProperty(ref resultValue, value); }
        }

        public string BorderEntryColor
        {
            get { return borderEntryColor; }
            set { SetProperty(ref borderEntryColor, value); }
        }

        public bool IsError
        {
            get { return isError; }
            set { SetProperty(ref isError, value); }
        }

        public string ErrorMessagge
        {
            get { return errorMessagge; }
            set { SetProperty(ref errorMessagge, value); }
        }

        /// <summary>
        /// Run when the typed result is right.
        /// </summary>
        public Action CommandAction { get; set; }

        public DelegateCommand ActionCommand { get; set; }

        public ParentalGateViewModel()
        {
            ActionCommand = new DelegateCommand(CheckResult);
            // Sets expectedResult and OperationString before the view binds, so a question is
            // shown from the start.
            NewOperation();
        }

        /// <summary>
        /// An addition, subtraction or multiplication whose result is a number of at most three
        /// digits, never negative, so it can be typed in the digits-only box.
        /// </summary>
        private void NewOperation()
        {
            int first;
            int second;
            // Random.Next's upper bound is exclusive, so addition gives 20 to 198, subtraction 1
            // to 98 and multiplication 4 to 81.
            switch (random.Next(3))
            {
                case 0:
                    first = random.Next(10, 100);
                    second = random.Next(10, 100);
                    expectedResult = first + second;
                    OperationString = string.Format("{0} + {1} =", first, second);
                    break;
                case 1:
                    first = random.Next(20, 100);
                    // The second operand is always below the first, so the difference is at least
                    // 1; for example, first 20 gives second in 1..19.
                    second = random.Next(1, first);
                    expectedResult = first - second;
                    OperationString = string.Format("{0} - {1} =", first, second);
                    break;
                default:
                    first = random.Next(2, 10);
                    second = random.Next(2, 10);
                    expectedResult = first * second;
                    OperationString = string.Format("{0} x {1} =", first, second);
                    break;
            }
            wrongAnswers = 0;
            // Clears the box so an old answer does not carry over to the new operation.
            ResultValue = string.Empty;
        }

        private void CheckResult()
        {
            int typedResult;
            // Blank input gets its own message and leaves wrongAnswers unchanged, as does a
            // non-numeric one below.
            if (string.IsNullOrWhiteSpace(ResultValue))
            {
                ShowError(Constants.PARENTALGATE_ERROR_VOIDRESULT);
            }
            else if (!int.TryParse(ResultValue.Trim(), out typedResult))
            {
                ShowError(Constants.PARENTALGATE_FORMAT_ERROR);
            }
            else if (typedResult != expectedResult)
            {
                wrongAnswers++;
                // For example, three wrong numbers in a row call NewOperation, which resets the
                // count and empties the box; ShowError runs afterwards, so the error still shows.
                if (wrongAnswers >= MaxWrongAnswers)
                {
                    NewOperation();
                    ShowError(Constants.PARENTALGATE_ERROR_3TIME);
                }
                else
                {
                    ShowError(Constants.PARENTALGATE_ERROR_RESULT);
                }
            }
            else
            {
                IsError = false;
                ErrorMessagge = string.Empty;
                BorderEntryColor = BorderColorNormal;
                // A fresh operation is drawn before CommandAction runs, so a reused gate never
                // shows an operation that was already answered.
                NewOperation();
                // CommandAction may be unset; then a right answer only resets the gate.
                CommandAction?.Invoke();
            }
        }

        /// <summary>
        /// Sets all three error properties together; only the right-answer branch puts them back.
        /// </summary>
        private void ShowError(string message)
        {
            ErrorMessagge = message;
            IsError = true;
            BorderEntryColor = BorderColorError;
        }
    }
}
