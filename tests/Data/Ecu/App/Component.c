/* Application component of the test ECU. */
void App_Step(void) {}
