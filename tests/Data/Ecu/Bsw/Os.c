/* BSW code of the test ECU. */
void Os_Init(void) {}
